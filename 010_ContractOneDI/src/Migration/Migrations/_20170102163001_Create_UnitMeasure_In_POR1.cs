/*
 * Runs one query binding step through a QueryUserService built with the migration, adds no user
 * fields, and leaves Down empty.
 */
using ContractOne.DI.Migration.Migrations;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20170102163001L)]
    public class _20170102163001_Create_UnitMeasure_In_POR1 : MigrationSbo
    {
        public static readonly string tableName = "POR1";
        public QueryUserService serv = new QueryUserService(new Sbo.SboRepository());

        public override void Down()
        {
        }

        public override void Up()
        {
            serv.BindUnitMeasureHiredQuery();
        }
    }
}
