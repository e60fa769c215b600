/*
 * Adds the optional numeric CntDownPaymentId user field, edit size 11, to ODPI. Down is empty, so
 * a rollback keeps the field.
 */
using System;
using ContractOne.DI.Migration.SBO;
using static ContractOne.DI.Sbo.QueryUserService;
using SAPbobsCOM;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20200710151501)]
    public class _20200710151501_Create_ContractDownPaymentField_In_ODPI : MigrationSbo
    {
        /// <summary>
        /// This field is public and static, so code outside the class can read the target table
        /// name.
        /// </summary>
        public static readonly string TableName = "ODPI";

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
