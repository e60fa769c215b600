/*
 * Builds the procedure's script file name and procedure name, then hands them to
 * CreateStoredProcedure when the migration runs Up.
 */
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations;

[Migration(20260630090001)]
public class _20260630090001_Create_Or_Update_Procedure_CashFlowPrevision : MigrationSbo
{
    public override void Down()
    {
    }

    public override void Up()
    {
        var cashFlow = CreateCashFlowPrevisionInfo();

        CreateStoredProcedure(cashFlow);
    }

    private StoredProcedureInfo CreateCashFlowPrevisionInfo()
    {
        // Switching on true lets the when guard act as an if: a HANA format selects the ".Hana"
        // script, and any other format falls through to the base file name.
        var url = true switch
        {
            _ when SqlFormat.IsHana() => "sp0002CashFlowPrevision.Hana",
            _ => "sp0002CashFlowPrevision"
        };

        return new()
        {
            StoredProcedureFileName = url,
            StoredProcedureName = "IV_C1_CashFlowPrevision"
        };
    }
}
