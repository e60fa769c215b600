/*
 * Adds no fields: the upward run only asks the query service to bind the unit-for-item query, and
 * Down does nothing.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations;


[Migration(20161212115501)]
public class _20161212115501_Create_FormatedSearch_In_IV_C1_UnitMeasure : MigrationSbo
{
    private QueryUserService serv = new QueryUserService(new SboRepository());


    public override void Down()
    {

    }

    public override void Up()
    {
        serv.BindUnitForItemQuery();
    }
}
