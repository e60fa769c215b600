/*
 * Adds the optional numeric field DocumentSboType to the ORDR table through the inherited
 * AddUserField.
 */
using ContractOne.DI.Migration.Migrations;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using System;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20181227100501L)]
    public class _20181227100501_Create_DocumentSboType_In_ORDR : MigrationSbo
    {
        public QueryUserService serv = new QueryUserService(new Sbo.SboRepository());

        public override void Down()
        {
        }

        public override void Up()
        {
            this.AddUserField(GetDocumentSboType());
        }

        private UserField GetDocumentSboType()
        {
            // Unlike the other field builders, the table name is a literal here instead of a
            // static field, so renaming the table means editing this initializer.
            return new UserField
            {
                SboTableName = "ORDR",
                FieldName = "DocumentSboType",
                FieldDescription = "Tipo de Documento",
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }
    }
}
