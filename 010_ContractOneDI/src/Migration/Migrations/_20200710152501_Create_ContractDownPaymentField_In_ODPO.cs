/*
 * Adds the optional numeric CntDownPaymentId user field, edit size 11, to ODPO. It uses the same
 * definition that migration 20200710151501 adds to ODPI, and differs only in the table.
 */
using System;
using ContractOne.DI.Migration.SBO;
using static ContractOne.DI.Sbo.QueryUserService;
using SAPbobsCOM;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20200710152501)]
    public  class _20200710152501_Create_ContractDownPaymentField_In_ODPO : MigrationSbo
    {
        public static readonly string TableName = "ODPO";

        /// <summary>
        /// Down is empty, so a rollback leaves the field on ODPO.
        /// </summary>
        public override void Down()
        {
        }

        public override void Up()
        {
            AddUserField(GetContractDownPayment());
        }

        private UserField GetContractDownPayment()
        {
            return new UserField
            {
                SboTableName = TableName,
                FieldName = UserFieldsName.CntDownPaymentId,
                FieldDescription = UserFieldsDescription.CntDownPaymentId,
                Mandatory = BoYesNoEnum.tNO,
                Type = SAPbobsCOM.BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }
    }
}
