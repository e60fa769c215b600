/*
 * Widens the BankAccountName column of the undertaking product beneficiary table, and of the
 * matching table with a "Log" suffix, to a nullable string of 250 characters. Each ALTER runs only
 * if its table and column exist, so a partly created schema does not stop the migration. Down does
 * nothing.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20240103153003)]
    public class _20240103153003_Alter_Column_Size_Beneficiary_BankAccountName : MigrationSbo
    {
        private string TABLE_NAME = UndertakingProductBeneficiary.Definition.TableName;
        private string LOG_TABLE_NAME = UndertakingProductBeneficiary.Definition.TableName + "Log";
        private string FIELD_NAME = UndertakingProductBeneficiary.FieldsName.BankAccountName;
        /// <summary>
        /// Both tables get the same size, so the log table can hold any value the base table
        /// accepts.
        /// </summary>
        private int NEW_COLUMN_SIZE = 250;

        public override void Down()
        {
        }

        public override void Up()
        {
            if (Schema.Table(TABLE_NAME).Exists() && Schema.Table(TABLE_NAME).Column(FIELD_NAME).Exists())
            {
                Alter.Column(FIELD_NAME).OnTable(TABLE_NAME)
                    .AsString(NEW_COLUMN_SIZE)
                    .Nullable();
            }

            if (Schema.Table(LOG_TABLE_NAME).Exists() && Schema.Table(LOG_TABLE_NAME).Column(FIELD_NAME).Exists())
            {
                Alter.Column(FIELD_NAME).OnTable(LOG_TABLE_NAME)
                    .AsString(NEW_COLUMN_SIZE)
                    .Nullable();
            }
        }
    }
}
