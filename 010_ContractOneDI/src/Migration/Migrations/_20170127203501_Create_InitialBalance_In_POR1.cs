/*
 * Adds one optional user field, InicialBalance, to the POR1 table by passing the definition from
 * GetInicialBalance to the inherited AddUserField; Down does nothing.
 */
using System;
using ContractOne.DI.Migration.Migrations;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20170127203501L)]
    public class _20170127203501_Create_InitialBalance_In_POR1 : MigrationSbo
    {
        public static readonly string tableName = "POR1";
        private QueryUserService serv = new QueryUserService(new Sbo.SboRepository());

        public override void Down()
        {
        }

        public override void Up()
        {
            this.AddUserField(this.GetInicialBalance());
        }

        private UserField GetInicialBalance()
        {
            // A db_Float with the st_Sum subtype, which the SAP Business One DI API treats as an
            // amount field; EditSize 11 is set alongside it.
            return new UserField
            {
                SboTableName = _20170127203501_Create_InitialBalance_In_POR1.tableName,
                FieldName = "InicialBalance",
                FieldDescription = "Medição Inicial do Contrato",
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Float,
                SubType = BoFldSubTypes.st_Sum,
                EditSize = 11
            };
        }
    }
}
