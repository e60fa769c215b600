/*
 * Registers a FluentMigrator migration for the stored procedure
 * IV_C1_ProcessNoticeAuthorizationAlternative. Up builds a StoredProcedureInfo that names the
 * script file and the procedure, then passes it to the inherited CreateStoredProcedure.
 */
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    /// <summary>
    /// FluentMigrator orders and records applied migrations by this version number, so it must stay
    /// unique.
    /// </summary>
    [Migration(20230715075501)]
    public class _20230715075501_Create_Or_Update_Procedure_ProcNoticeAuthorizationAlternative : MigrationSbo
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            //Procedure ProcNoticeAuthorizationAlternative
            var procInfo = CreateProcNoticeAuthorizationAlternativeInfo();
            CreateStoredProcedure(procInfo);
        }

        /// <summary>
        /// The script file depends on the database: on HANA the ".Hana" file is chosen, otherwise
        /// the plain file, while the procedure name is the same for both.
        /// </summary>
        private StoredProcedureInfo CreateProcNoticeAuthorizationAlternativeInfo()
        {
            //Procedure ProcNoticeAuthorizationAlternative
            return new StoredProcedureInfo
            {
                StoredProcedureFileName = SqlFormat.IsHana()
                    ? "sp601_ProcessNoticeAuthorizationAlternative.Hana"
                    : "sp601_ProcessNoticeAuthorizationAlternative",
                StoredProcedureName = "IV_C1_ProcessNoticeAuthorizationAlternative"
            };
        }
    }
}
