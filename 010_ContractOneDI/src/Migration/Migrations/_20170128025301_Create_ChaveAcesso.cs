/*
 * Adds an optional alphanumeric user field named ChaveAcesso to the OPCH table through the
 * inherited AddUserField, with an empty Down.
 */
using System;
using ContractOne.DI.Migration.Migrations;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20170128025301L)]
    public class _20170128025301_Create_ChaveAcesso : MigrationSbo
    {
        public static readonly string tableName = "OPCH";
        private QueryUserService serv = new QueryUserService(new Sbo.SboRepository());

        public override void Down()
        {
        }

        public override void Up()
        {
            this.AddUserField(this.GetChaveAcesso());
        }

        private UserField GetChaveAcesso()
        {
            // db_Alpha with EditSize 50, so a stored value holds at most 50 characters.
            return new UserField
            {
                SboTableName = _20170128025301_Create_ChaveAcesso.tableName,
                FieldName = "ChaveAcesso",
                FieldDescription = "Chave de Acesso",
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Alpha,
                EditSize = 50
            };
        }
    }
}
