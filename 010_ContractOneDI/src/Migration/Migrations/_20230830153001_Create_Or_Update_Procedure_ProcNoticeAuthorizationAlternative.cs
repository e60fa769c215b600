/*
 * Registers a migration that installs one stored procedure, using a HANA-specific script when the
 * database is HANA; Up builds the procedure description and hands it to the inherited
 * CreateStoredProcedure.
 */
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    /// <summary>
    /// FluentMigrator applies migrations in ascending order of this version number.
    /// </summary>
    [Migration(20230830153001)]
    public class _20230830153001_Create_Or_Update_Procedure_ProcNoticeAuthorizationAlternative : MigrationSbo
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            var procedureForNoticeAuthorizationAlternative = CreateProcNoticeAuthorizationAlternativeInfo();
            CreateStoredProcedure(new[] { procedureForNoticeAuthorizationAlternative });
        }

        private StoredProcedureInfo CreateProcNoticeAuthorizationAlternativeInfo()
        {
            // Only the script file differs per database; the procedure name stays the same.
            var spFileName = SqlFormat.IsHana()? "sp601_ProcessNoticeAuthorizationAlternative.Hana": "sp601_ProcessNoticeAuthorizationAlternative";
            return new StoredProcedureInfo
            {
                StoredProcedureFileName = spFileName,
                StoredProcedureName = "IV_C1_ProcessNoticeAuthorizationAlternative"
            };
        }
    }
}
