/*
 * Adds the optional numeric field ContractLineId to the RDR1 table, passing the definition built
 * by GetContracLineId to the inherited AddUserField in Up.
 */
using System;
using ContractOne.DI.Migration.Migrations;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20170314143401L)]
    public class _20170314143401_Create_ContractLineId_In_RDR1 : MigrationSbo
    {
        public static readonly string tableName = "RDR1";
        public QueryUserService serv = new QueryUserService(new Sbo.SboRepository());

        public override void Down()
        {
        }

        public override void Up()
        {
            this.AddUserField(this.GetContracLineId());
        }

        private UserField GetContracLineId()
        {
            // Numeric with EditSize 11, matching the numeric fields these migrations add to QUT1.
            return new UserField
            {
                SboTableName = _20170314143401_Create_ContractLineId_In_RDR1.tableName,
                FieldName = "ContractLineId",
                FieldDescription = "Nº da Linha do Contrato",
                Mandatory = BoYesNoEnum.tNO,
                Type = BoFieldTypes.db_Numeric,
                EditSize = 11
            };
        }
    }
}
