using FluentMigrator;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Migration.QueriesFormat;

namespace ContractOne.DI.Migration.Migrations
{
    /// <summary>
    /// Creates the alternative-approval procedures that the approval checks run before adding a
    /// contract's or a quotation's document (sp600_ProcessAuthorizationAlternative and
    /// sp602_ProcessAuthorizationAlternativeQuotation name them). Both are OnlyCreate: one already
    /// in the database is kept, so a site's own selection of templates is not replaced.
    /// </summary>
    [Migration(20260902090003)]
    public class _20260902090003_Create_Procedure_ProcessAuthorizationAlternative : MigrationSbo
    {
        /// <summary>
        /// Rolling back leaves the procedures in place.
        /// </summary>
        public override void Down()
        {
        }

        public override void Up()
        {
            CreateIfMissing("sp600_ProcessAuthorizationAlternative", "IV_C1_ProcessAuthorizationAlternative");
            CreateIfMissing("sp602_ProcessAuthorizationAlternativeQuotation", "IV_C1_ProcessAuthorizationAlternativeQuotation");
        }

        private void CreateIfMissing(string fileName, string procedureName)
        {
            var procInfo = new StoredProcedureInfo
            {
                StoredProcedureFileName = SqlFormat.IsHana() ? fileName + ".Hana" : fileName, StoredProcedureName = procedureName
            };
            if (!ExistStoredProcedure(procInfo))
                CreateStoredProcedure(procInfo);
        }
    }
}
