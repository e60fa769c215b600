using ContractOne.DI.Factory;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    /// <summary>
    /// Creates the saved-layout table (the quotation's print settings) in a company database that
    /// the add-on's tables were created in before it existed: the start creates the adapters'
    /// tables only when the stored version changes.
    /// </summary>
    [Migration(20261215000001L)]
    public class _20261215000001_Create_Table_LayoutSettings : MigrationSbo
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            // Create() adds the table, or the columns it lacks, and leaves an existing one as it is.
            DBContractOne.CreateObject<global::ContractOne.DI.LayoutSettings.LayoutSettings>().Create();
        }
    }
}
