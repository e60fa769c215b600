using FluentMigrator;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Migration.QueriesFormat;

namespace ContractOne.DI.Migration.Migrations
{
    /// <summary>
    /// Creates the account-balance procedure the investor-distribution calculation calls
    /// (GetDistributionAccountBalance names it and its HANA script). It is OnlyCreate: one already
    /// in the database is kept. Only the HANA script is shipped.
    /// </summary>
    [Migration(20261215100001)]
    public class _20261215100001_Create_Procedure_GetDistributionAccountBalance : MigrationSbo
    {
        /// <summary>
        /// Rolling back leaves the procedure in place.
        /// </summary>
        public override void Down()
        {
        }

        public override void Up()
        {
            var procInfo = new StoredProcedureInfo
            {
                StoredProcedureFileName = "GetDistributionAccountBalanceHana", StoredProcedureName = "IV_C1_GetDistributionAccountBalance"
            };
            if (SqlFormat.IsHana() && !ExistStoredProcedure(procInfo))
                CreateStoredProcedure(procInfo);
        }
    }
}
