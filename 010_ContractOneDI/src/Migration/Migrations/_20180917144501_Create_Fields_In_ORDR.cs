/*
 * Runs seven binding steps on a QueryUserService in a fixed order, from BindClassificationQuery to
 * BindCompany; no call takes a table argument, so which tables are affected is decided inside the
 * service, and Down does nothing.
 */
using ContractOne.DI.Migration.Migrations;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20180917144501L)]
    public class _20180917144501_Create_Fields_In_ORDR : MigrationSbo
    {
        public QueryUserService serv = new QueryUserService(new Sbo.SboRepository());

        public override void Down()
        {
        }

        public override void Up()
        {
            serv.BindClassificationQuery();
            serv.BindUnitMeasureHiredQuery();
            serv.BindMeasurementBy();
            serv.BindFinancialIndex();
            serv.BindBillingType();
            serv.BindRecurrenceType();
            serv.BindCompany();
        }
    }
}
