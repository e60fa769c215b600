/*
 * Repeats the same seven QueryUserService binding calls, in the same order, as the ORDR fields
 * migration; the calls take no table argument, so the OPRQ in the class name is not passed
 * anywhere in this code.
 */
using ContractOne.DI.Migration.Migrations;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20181218170101L)]
    public class _20181218170101_Create_Fields_In_OPRQ : MigrationSbo
    {
        public QueryUserService serv = new QueryUserService(new Sbo.SboRepository());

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

        public override void Down()
        {
        }
    }
}
