/*
 * Registers the HANA or SQL Server script for the IV_C1_ProcessNoticeAuthorizationAlternative
 * stored procedure, choosing the script file from the current SQL dialect.
 */
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations;

/// <summary>
/// FluentMigrator runs migrations in ascending order of this version number.
/// </summary>
[Migration(20240814140001)]
public class ProcNoticeAuthorizationAlternativeMigration : MigrationSbo
{
    /// <summary>
    /// Down is left empty, so rolling back this migration does nothing here.
    /// </summary>
    public override void Down()
    {
    }

    public override void Up()
    {
        var sp601_ProcessNoticeAuthorizationAlternative = CreateProcNoticeAuthorizationAlternativeInfo();
        CreateStoredProcedure(new[] { sp601_ProcessNoticeAuthorizationAlternative });
    }

    private StoredProcedureInfo CreateProcNoticeAuthorizationAlternativeInfo()
    {
        // The HANA script uses the same base name with a .Hana suffix, while the procedure name
        // stays the same for both dialects.
        var sp601ProcessNoticeAuthorizationAlternativeFile = SqlFormat.IsHana()
            ? "sp601_ProcessNoticeAuthorizationAlternative.Hana"
            : "sp601_ProcessNoticeAuthorizationAlternative";

        var storedProcedure = new StoredProcedureInfo
        {
            StoredProcedureFileName = sp601ProcessNoticeAuthorizationAlternativeFile,
            StoredProcedureName = "IV_C1_ProcessNoticeAuthorizationAlternative"
        };

        return storedProcedure;
    }
}
