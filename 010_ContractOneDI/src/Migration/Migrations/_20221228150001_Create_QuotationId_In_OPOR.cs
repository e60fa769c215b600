/*
 * Adds an optional numeric quotation id user field to OPOR, the SAP Business One purchase order
 * header table, with Down left empty.
 */
using System;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using ContractOne.DI.Sbo;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(version: 20221228150001, TransactionBehavior.None)]
    public class _20221228150001_Create_QuotationId_In_OPOR : MigrationSbo
    {
        #region Public fields

        public static readonly string tableName = "OPOR";

        #endregion

        #region constructors

        #endregion

        #region Override methods

        public override void Down()
        {
        }

        public override void Up()
        {
            // Builds the definition first and hands it to AddUserField in one step; the field is
            // not mandatory, so existing orders need no value.
            this.AddUserField(GetQuotationId());
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Name and description come from QueryUserService constants rather than literals here.
        /// </summary>
        private UserField GetQuotationId()
        {
            return new UserField()
            {
                SboTableName = tableName,
                FieldName = QueryUserService.UserFieldsName.QuotationId,
                FieldDescription = QueryUserService.UserFieldsDescription.QuotationId,
                Mandatory = SAPbobsCOM.BoYesNoEnum.tNO,
                Type = SAPbobsCOM.BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }

        #endregion
    }
}
