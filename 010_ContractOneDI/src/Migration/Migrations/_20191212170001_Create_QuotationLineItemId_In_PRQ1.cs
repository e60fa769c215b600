/*
 * Adds one optional numeric user field, QuotationLineItem, with edit size 11, to PRQ1. Down does
 * nothing, so a rollback keeps the field.
 */
using ContractOne.DI.Migration.SBO;
using SAPbobsCOM;
using System;
using FluentMigrator;
using ContractOne.DI.Sbo;
using static ContractOne.DI.Sbo.QueryUserService;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20191212170001)]
    public class _20191212170001_Create_QuotationLineItemId_In_PRQ1 : MigrationSbo
    {
        private static readonly string tableName = "PRQ1";

        private QueryUserService serv = new QueryUserService(new SboRepository());

        public override void Down()
        {
        }

        public override void Up()
        {
            AddUserField(GetQuotationLineItemId());
        }

        /// <summary>
        /// The field name and label come from the statically imported UserFieldsName and
        /// UserFieldsDescription. The name is therefore defined once in those constants rather than
        /// typed here.
        /// </summary>
        private UserField GetQuotationLineItemId()
        {
            return new UserField
            {

                SboTableName = tableName,
                FieldName = UserFieldsName.QuotationLineItem,
                FieldDescription = UserFieldsDescription.QuotationLineItem,
                Mandatory = BoYesNoEnum.tNO,
                Type = SAPbobsCOM.BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }
    }
}
