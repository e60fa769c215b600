/*
 * Migration that creates or updates the IV_C1_ProcessNoticeAuthorizationAlternative stored
 * procedure from a script file, running without a wrapping transaction. Up builds the file and
 * procedure names and passes them to the inherited CreateStoredProcedure.
 */
using FluentMigrator;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.SBO;
using Obberel.DI;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20240514093001, TransactionBehavior.None)]
    public class _20240514093001_Create_Or_Update_Procedure_ProcNoticeAuthorizationAlternative : MigrationSbo
    {
        public override void Down()
        {
        }
        public override void Up()
        {
            var procedureInfo = CreateProcNoticeAuthorizationAlternativeInfo();
            CreateStoredProcedure(procedureInfo);
        }

        private StoredProcedureInfo CreateProcNoticeAuthorizationAlternativeInfo()
        {
            // HANA databases get the script whose name ends in .Hana; every other server gets the
            // base file name.
            string fileName = SqlFormat.IsHana() ? "sp601_ProcessNoticeAuthorizationAlternative.Hana" : "sp601_ProcessNoticeAuthorizationAlternative";

            var procedureInfo = new StoredProcedureInfo()
            {
                StoredProcedureFileName = fileName,
                StoredProcedureName = "IV_C1_ProcessNoticeAuthorizationAlternative"
            };

            return procedureInfo;
        }

    }
}
