/*
 * Runs BindClassificationQuery on a QueryUserService created with the migration; no table name or
 * field is given here, so what gets bound is decided entirely inside that service.
 */
using ContractOne.DI.Migration.Migrations;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20170307114401L)]
    public class _20170307114401_Create_Classification_In_OPOR : MigrationSbo
    {
        public QueryUserService serv = new QueryUserService(new Sbo.SboRepository());

        public override void Down()
        {
        }

        public override void Up()
        {
            serv.BindClassificationQuery();
        }
    }
}
