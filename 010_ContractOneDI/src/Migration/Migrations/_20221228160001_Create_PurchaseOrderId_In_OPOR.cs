/*
 * Adds an optional numeric purchase order id user field to OPOR, the SAP Business One purchase
 * order header table. Down does nothing, so the field stays after a rollback.
 */
using System;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using ContractOne.DI.Sbo;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(version: 20221228160001, TransactionBehavior.None)]
    public class _20221228160001_Create_PurchaseOrderId_In_OPOR : MigrationSbo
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
            // Because the field is optional, existing purchase orders stay valid without a value.
            this.AddUserField(GetPurchaseOrderId());
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Name and description come from QueryUserService, with the same numeric type and edit
        /// size of 11 as the quotation id field.
        /// </summary>
        private UserField GetPurchaseOrderId()
        {
            return new UserField()
            {
                SboTableName = tableName,
                FieldName = QueryUserService.UserFieldsName.PurchaseOrderId,
                FieldDescription = QueryUserService.UserFieldsDescription.PurchaseOrderId,
                Mandatory = SAPbobsCOM.BoYesNoEnum.tNO,
                Type = SAPbobsCOM.BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }

        #endregion
    }
}
