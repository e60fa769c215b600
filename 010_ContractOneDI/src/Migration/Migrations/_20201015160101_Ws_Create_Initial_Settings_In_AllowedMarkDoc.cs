/*
 * Seeds one active row into IV_C1_AllowedMarketingDocuments when the table exists and GetAll
 * returns no AllowMarketingDocument records.
 */
using ContractOne.DI.Factory;
using FluentMigrator;
using Obberel.Framework;
using AllowMarkDocAlias = ContractOne.DI.ContractOneWs.Settings.AllowedMarketingDocuments.AllowMarketingDocument;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20201015160101)]
    public class _20201015160101_Ws_Create_Initial_Settings_In_AllowedMarkDoc : SBO.MigrationSbo
    {
        public override void Down() { }

        public override void Up()
        {
            // Both checks keep a rerun from adding a second row: a missing table is skipped, and
            // any existing row stops the insert.
            if (Schema.Table("IV_C1_AllowedMarketingDocuments").Exists() &&
                DBContractOne.GetAll<AllowMarkDocAlias>().IsEmpty())
                Insert.IntoTable("IV_C1_AllowedMarketingDocuments").Row(new
                {
                    Name = "Requisição de compras",
                    ObjType = "1470000113",
                    Active = 1
                });
        }
    }
}
