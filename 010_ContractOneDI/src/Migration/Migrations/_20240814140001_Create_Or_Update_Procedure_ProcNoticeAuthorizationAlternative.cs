/*
 * Registers a numbered FluentMigrator migration that, on upgrade, builds a stored procedure
 * description and passes it to the inherited CreateStoredProcedure helper.
 */
using FluentMigrator;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Migration.QueriesFormat;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20240814140001)]
    public class _20240814140001_Create_Or_Update_Procedure_ProcNoticeAuthorizationAlternative : MigrationSbo
    {
        /// <summary>
        /// The body is empty, so rolling back this migration runs nothing.
        /// </summary>
        public override void Down()
        {
        }

        public override void Up()
        {
            var procInfo = CreateProcNoticeAuthorizationAlternativeInfo();
            CreateStoredProcedure(procInfo);
        }

        StoredProcedureInfo CreateProcNoticeAuthorizationAlternativeInfo()
        {
            // The script file depends on the database: on HANA the ".Hana" file is used, but the
            // procedure name stays the same.
            var proc = SqlFormat.IsHana() ? "sp601_ProcessNoticeAuthorizationAlternative.Hana" : "sp601_ProcessNoticeAuthorizationAlternative";
            return new StoredProcedureInfo()
            {
                StoredProcedureFileName = proc, StoredProcedureName = "IV_C1_ProcessNoticeAuthorizationAlternative"
            };
        }
    }
}
