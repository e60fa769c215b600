/*
 * Sets the UserName column to a nullable string of 50 characters on ten tables. These are the
 * approval pattern, approval sequence, down payment, guarantee payment, disagreement, cost center,
 * company source and undertaking user tables, plus two log tables. Each alteration runs only when
 * its table and column exist, so an absent one is skipped without error. Log table names come from
 * Prefix.LogTableName applied to the main table name, and they reuse the main entity's column
 * name. No transaction wraps the run and Down is empty, so partial or completed changes stay in
 * place.
 */
using System;
using ContractOne.Common;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Settings;
using FluentMigrator;
using ContractOne.DI.Settings.CenterCosts;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(version: 20221031093001, TransactionBehavior.None)]
    public class _20221031093001_AlterColumn_UserName : MigrationSbo
    {
        #region Private fields

        /// <summary>
        /// One length for all ten UserName alterations, the same value the UserCode migration uses.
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
        /// Every line is one guarded statement; a new table needs the same table and column test,
        /// so the migration still runs on databases lacking it.
        /// </summary>
        public override void Up()
        {
            //Uma verificação para cada tabela pois algumas poderiam ser excluídas a qualquer momento e daria erro.

            if (this.ExistTable(ApprovalPatternSeqUser.Definition.TableName) && Schema.Table(ApprovalPatternSeqUser.Definition.TableName).Column(ApprovalPatternSeqUser.FieldsName.UserName).Exists()) Alter.Column(ApprovalPatternSeqUser.FieldsName.UserName).OnTable(ApprovalPatternSeqUser.Definition.TableName).AsString(sizeColumn).Nullable();
            // The log copy of the approval pattern table is checked and altered on its own, so the
            // main and log tables are each changed only when present.
            if (this.ExistTable(Prefix.LogTableName(ApprovalPatternSeqUser.Definition.TableName)) && Schema.Table(Prefix.LogTableName(ApprovalPatternSeqUser.Definition.TableName)).Column(ApprovalPatternSeqUser.FieldsName.UserName).Exists()) Alter.Column(ApprovalPatternSeqUser.FieldsName.UserName).OnTable(Prefix.LogTableName(ApprovalPatternSeqUser.Definition.TableName)).AsString(sizeColumn).Nullable();
            if (this.ExistTable(ApprovalSequenceUser.Definition.TableName) && Schema.Table(ApprovalSequenceUser.Definition.TableName).Column(ApprovalSequenceUser.FieldsName.UserName).Exists()) Alter.Column(ApprovalSequenceUser.FieldsName.UserName).OnTable(ApprovalSequenceUser.Definition.TableName).AsString(sizeColumn).Nullable();

            // Down payment and guarantee payment approval sequences are handled the same way;
            // neither has a log table alteration here.
            if (this.ExistTable(ContractDownPaymentApprovalSequence.Definition.TableName) && Schema.Table(ContractDownPaymentApprovalSequence.Definition.TableName).Column(ContractDownPaymentApprovalSequence.FieldsName.UserName).Exists()) Alter.Column(ContractDownPaymentApprovalSequence.FieldsName.UserName).OnTable(ContractDownPaymentApprovalSequence.Definition.TableName).AsString(sizeColumn).Nullable();
            if (this.ExistTable(ContractGuaranteePaymentApprovalSequence.Definition.TableName) && Schema.Table(ContractGuaranteePaymentApprovalSequence.Definition.TableName).Column(ContractGuaranteePaymentApprovalSequence.FieldsName.UserName).Exists()) Alter.Column(ContractGuaranteePaymentApprovalSequence.FieldsName.UserName).OnTable(ContractGuaranteePaymentApprovalSequence.Definition.TableName).AsString(sizeColumn).Nullable();
            if (this.ExistTable(DisagreementContractApproval.Definition.TableName) && Schema.Table(DisagreementContractApproval.Definition.TableName).Column(DisagreementContractApproval.FieldsName.UserName).Exists()) Alter.Column(DisagreementContractApproval.FieldsName.UserName).OnTable(DisagreementContractApproval.Definition.TableName).AsString(sizeColumn).Nullable();
            // As with the approval pattern, the disagreement approval log table reuses the main
            // entity's UserName field name.
            if (this.ExistTable(Prefix.LogTableName(DisagreementContractApproval.Definition.TableName)) && Schema.Table(Prefix.LogTableName(DisagreementContractApproval.Definition.TableName)).Column(DisagreementContractApproval.FieldsName.UserName).Exists()) Alter.Column(DisagreementContractApproval.FieldsName.UserName).OnTable(Prefix.LogTableName(DisagreementContractApproval.Definition.TableName)).AsString(sizeColumn).Nullable();

            // The last three alterations cover cost center, company source and undertaking user
            // tables, without log copies.
            if (this.ExistTable(CenterCostUser.Definition.TableName) && Schema.Table(CenterCostUser.Definition.TableName).Column(CenterCostUser.FieldsName.UserName).Exists()) Alter.Column(CenterCostUser.FieldsName.UserName).OnTable(CenterCostUser.Definition.TableName).AsString(sizeColumn).Nullable();
            if (this.ExistTable(CompanySource.Definition.TableName) && Schema.Table(CompanySource.Definition.TableName).Column(CompanySource.FieldsName.UserName).Exists()) Alter.Column(CompanySource.FieldsName.UserName).OnTable(CompanySource.Definition.TableName).AsString(sizeColumn).Nullable();
            if (this.ExistTable(UndertakingUser.Definition.TableName) && Schema.Table(UndertakingUser.Definition.TableName).Column(UndertakingUser.FieldsName.UserName).Exists()) Alter.Column(UndertakingUser.FieldsName.UserName).OnTable(UndertakingUser.Definition.TableName).AsString(sizeColumn).Nullable();
        }

        #endregion
    }
}
