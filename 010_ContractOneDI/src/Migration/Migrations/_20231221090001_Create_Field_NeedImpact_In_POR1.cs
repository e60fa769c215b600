/*
 * Adds one optional, single-character alphanumeric user field to the table held in tableName. The
 * field is named by UserFieldsName.NeedImpact and has two valid values, "N" and "Y". Up passes the
 * definition to AddUserField from MigrationSbo, and Down does nothing.
 */
using ContractOne.DI.Migration.SBO;
using static ContractOne.DI.Sbo.QueryUserService;
using FluentMigrator;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20231221090001)]
    public class _20231221090001_Create_Field_NeedImpact_In_POR1 : MigrationSbo
    {
        public readonly string tableName = "PRQ1";

        public override void Down(){ }

        public override void Up() => AddUserField(GetNeedImpact());

        private UserField GetNeedImpact()
        {
            return new UserField
            {
                SboTableName = tableName,
                FieldName = UserFieldsName.NeedImpact,
                FieldDescription = UserFieldsDescription.NeedImpact,
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Alpha,
                EditSize = 1,
                ValidValues = new Dictionary<string, string> { { "N", "Não" }, { "Y", "Sim" } }
            };
        }
    }
}
