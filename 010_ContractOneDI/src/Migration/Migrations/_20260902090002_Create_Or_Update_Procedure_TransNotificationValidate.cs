using FluentMigrator;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Migration.QueriesFormat;

namespace ContractOne.DI.Migration.Migrations
{
    /// <summary>
    /// Creates the validation procedure that TransNotificationUpdate puts a call to into the ERP's
    /// transaction-notification procedure (sp0501_TransNotificationValidate names it).
    /// </summary>
    [Migration(20260902090002)]
    public class _20260902090002_Create_Or_Update_Procedure_TransNotificationValidate : MigrationSbo
    {
        /// <summary>
        /// Rolling back leaves the procedure in place.
        /// </summary>
        public override void Down()
        {
        }

        public override void Up()
        {
            var proc = SqlFormat.IsHana() ? "sp0501_TransNotificationValidate.Hana" : "sp0501_TransNotificationValidate";
            CreateStoredProcedure(new StoredProcedureInfo
            {
                StoredProcedureFileName = proc, StoredProcedureName = "IV_C1_TransNotificationValidate"
            });
        }
    }
}
