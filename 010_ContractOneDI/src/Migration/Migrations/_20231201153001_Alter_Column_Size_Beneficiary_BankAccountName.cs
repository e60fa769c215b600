/*
 * Widens BankAccountName on the undertaking product beneficiary table and on its Log table to 250
 * characters. Each alter runs only when its own table and column exist, so either table can be
 * updated on its own. Down makes no change.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20231201153001)]
    public class _20231201153001_Alter_Column_Size_Beneficiary_BankAccountName : MigrationSbo
    {
        private string TABLE_NAME = UndertakingProductBeneficiary.Definition.TableName;
        /// <summary>
        /// The log table is found by appending "Log" to the main table name, so it follows the
        /// definition's table name.
        /// </summary>
        private string LOG_TABLE_NAME = UndertakingProductBeneficiary.Definition.TableName + "Log";
        private string FIELD_NAME = UndertakingProductBeneficiary.FieldsName.BankAccountName;
        private int NEW_COLUMN_SIZE = 250;

        public override void Down()
        {
        }

        public override void Up()
        {
            if (Schema.Table(TABLE_NAME).Exists()
                && Schema.Table(TABLE_NAME).Column(FIELD_NAME).Exists())
            {
                Alter.Column(FIELD_NAME)
                    .OnTable(TABLE_NAME)
                    .AsString(NEW_COLUMN_SIZE);
            }

            if (Schema.Table(LOG_TABLE_NAME).Exists()
                && Schema.Table(LOG_TABLE_NAME).Column(FIELD_NAME).Exists())
            {
                Alter.Column(FIELD_NAME)
                    .OnTable(LOG_TABLE_NAME)
                    .AsString(NEW_COLUMN_SIZE);
            }
        }
    }
}
