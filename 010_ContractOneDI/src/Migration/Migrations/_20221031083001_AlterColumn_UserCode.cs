/*
 * Sets eight user code and user name columns to nullable strings of 50 characters, across
 * classification, history, substitute and approval sequence tables. Each alteration has its own
 * table and column check, so an absent table or column skips only that change. The migration is
 * declared with no transaction, so changes made before a failing one are not rolled back. Down is
 * empty, so undoing the migration leaves the new column definitions in place.
 */
using System;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Historics;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Settings.ClassificationsUsers;
using FluentMigrator;
using ContractOne.DI.Supply.Quotations;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(version: 20221031083001, TransactionBehavior.None)]
    public class _20221031083001_AlterColumn_UserCode : MigrationSbo
    {
        #region Private fields

        /// <summary>
        /// Length shared by every altered column here; changing it changes all eight alterations at
        /// once.
        /// </summary>
        private readonly int sizeColumn = 50;

        #endregion

        #region constructors

        #endregion

        #region Override methods

        public override void Down()
        {
        }

        /// <summary>
        /// Each Alter.Column call sets both the string type and nullability, so a column that was
        /// NOT NULL becomes nullable.
        /// </summary>
        public override void Up()
        {
            //Uma verificação para cada tabela pois algumas poderiam ser excluídas a qualquer momento e daria erro.

            if (this.ExistTable(ClassificationUser.Definition.TableName) && Schema.Table(ClassificationUser.Definition.TableName).Column(ClassificationUser.FieldsName.UserCode).Exists())
                Alter.Column(ClassificationUser.FieldsName.UserCode).OnTable(ClassificationUser.Definition.TableName).AsString(sizeColumn).Nullable();

            // The history table's UserCode column gets the same length as the main classification
            // user table's.
            if (this.ExistTable(ClassificationUserHist.Definition.TableName) && Schema.Table(ClassificationUserHist.Definition.TableName).Column(ClassificationUserHist.FieldsName.UserCode).Exists()) 
                Alter.Column(ClassificationUserHist.FieldsName.UserCode).OnTable(ClassificationUserHist.Definition.TableName).AsString(sizeColumn).Nullable();

            // ApprovalSubstitute has two user columns, so it is checked twice, once per column,
            // and either can be altered without the other.
            if (this.ExistTable(ApprovalSubstitute.Definition.TableName) && Schema.Table(ApprovalSubstitute.Definition.TableName).Column(ApprovalSubstitute.FieldsName.UserApprovalCode).Exists()) 
                Alter.Column(ApprovalSubstitute.FieldsName.UserApprovalCode).OnTable(ApprovalSubstitute.Definition.TableName).AsString(sizeColumn).Nullable();

            if (this.ExistTable(ApprovalSubstitute.Definition.TableName) && Schema.Table(ApprovalSubstitute.Definition.TableName).Column(ApprovalSubstitute.FieldsName.UserSubstituteCode).Exists()) 
                Alter.Column(ApprovalSubstitute.FieldsName.UserSubstituteCode).OnTable(ApprovalSubstitute.Definition.TableName).AsString(sizeColumn).Nullable();

            // From here on the targets are UserName columns of the contract, measurement, additive
            // and quotation approval tables, given the same 50-character length as the codes
            // above.
            if (this.ExistTable(ContractApprovalSequence.Definition.TableName) && Schema.Table(ContractApprovalSequence.Definition.TableName).Column(ContractApprovalSequence.FieldsName.UserName).Exists()) 
                Alter.Column(ContractApprovalSequence.FieldsName.UserName).OnTable(ContractApprovalSequence.Definition.TableName).AsString(sizeColumn).Nullable();

            if (this.ExistTable(MeasurementApproval.Definition.TableName) && Schema.Table(MeasurementApproval.Definition.TableName).Column(MeasurementApproval.FieldsName.UserName).Exists()) 
                Alter.Column(MeasurementApproval.FieldsName.UserName).OnTable(MeasurementApproval.Definition.TableName).AsString(sizeColumn).Nullable();

            if (this.ExistTable(ContractAdditiveApproval.Definition.TableName) && Schema.Table(ContractAdditiveApproval.Definition.TableName).Column(ContractAdditiveApproval.FieldsName.UserName).Exists()) 
                Alter.Column(ContractAdditiveApproval.FieldsName.UserName).OnTable(ContractAdditiveApproval.Definition.TableName).AsString(sizeColumn).Nullable();

            if (this.ExistTable(QuotationApprovalSequence.Definition.TableName) && Schema.Table(QuotationApprovalSequence.Definition.TableName).Column(QuotationApprovalSequence.FieldsName.UserName).Exists()) 
                Alter.Column(QuotationApprovalSequence.FieldsName.UserName).OnTable(QuotationApprovalSequence.Definition.TableName).AsString(sizeColumn).Nullable();
        }

        #endregion
    }
}
