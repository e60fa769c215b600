using ContractOne.DI.Migration.SBO;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    /// <summary>
    /// Creates the purchase settings (ContractOne.Domain.Security.Settings.PurchaseSetting: the web API's purchase
    /// documents, purchase requests and fiscal entry switches, one row with ID 1), which the web API reads and updates
    /// and no adapter table makes.
    /// </summary>
    [Migration(20261215200001L)]
    public class _20261215200001_Create_Table_PurchaseSetting : MigrationSbo
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            if (Schema.Table("IV_C1_PurchaseSetting").Exists())
                return;
            Create.Table("IV_C1_PurchaseSetting")
                .WithColumn("ID").AsInt32().NotNullable().PrimaryKey()
                .WithColumn("DocumentPurchase").AsInt16().Nullable()
                .WithColumn("RequestPurchase").AsInt16().Nullable()
                .WithColumn("FiscalEntry").AsInt16().Nullable();
            Insert.IntoTable("IV_C1_PurchaseSetting").Row(new { ID = 1, DocumentPurchase = 0, RequestPurchase = 0, FiscalEntry = 0 });
        }
    }
}
