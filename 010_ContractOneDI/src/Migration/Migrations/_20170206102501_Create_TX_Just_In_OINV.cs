/*
 * Adds one optional alphanumeric field, TX_Just, to the OINV table by handing the definition from
 * GetTX_Just to the inherited AddUserField; a rollback runs the empty Down and removes nothing.
 */
using System;
using ContractOne.DI.Migration.Migrations;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20170206102501L)]
    public class _20170206102501_Create_TX_Just_In_OINV : MigrationSbo
    {
        public static readonly string tableName = "OINV";
        public QueryUserService serv = new QueryUserService(new Sbo.SboRepository());

        public override void Down()
        {
        }

        public override void Up()
        {
            this.AddUserField(this.GetTX_Just());
        }

        private UserField GetTX_Just()
        {
            // EditSize 250 caps the text at 250 characters.
            return new UserField
            {
                SboTableName = _20170206102501_Create_TX_Just_In_OINV.tableName,
                FieldName = "TX_Just",
                FieldDescription = "Justificativa NF-e/NFC-e",
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Alpha,
                EditSize = 250
            };
        }
    }
}
