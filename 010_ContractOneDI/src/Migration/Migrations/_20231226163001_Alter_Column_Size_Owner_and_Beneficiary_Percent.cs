/*
 * Widens the percentage columns on the undertaking product owner and beneficiary tables to
 * nullable decimal(18,6). The same change is made on each table's companion whose name ends in
 * "Log". Each ALTER runs only when both the table and the column exist, so a missing table or
 * column is skipped one column at a time instead of failing the migration. Up applies the owner
 * changes first and then the beneficiary ones, and Down does nothing.
 */
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20231226163001)]
    public class _20231226163001_Alter_Column_Size_Owner_and_Beneficiary_Percent : SBO.MigrationSbo
    {
        public override void Down()
        {
        }

        public override void Up()
        {
            AlterPercentInUndertakingProductOwner();
            AlterPercentInUndertakingProductBeneficiary();
        }

        private void AlterPercentInUndertakingProductOwner()
        {
            var tableName = UndertakingProductOwner.Definition.TableName;
            // The log table uses the same column names as its base table, so the same field names
            // are altered on both.
            var logTableName = tableName + "Log";
            var fieldProductPercentName = UndertakingProductOwner.FieldsName.PercentageParticipationProduct;
            var fieldPercentName = UndertakingProductOwner.FieldsName.PercentageParticipationRent;

            if (Schema.Table(tableName).Exists() && Schema.Table(tableName).Column(fieldProductPercentName).Exists())
            {
                // decimal(18,6) allows twelve digits before the point and six after it, so a value
                // such as 12.345678 is stored exactly.
                Alter.Column(fieldProductPercentName)
                    .OnTable(tableName)
                    .AsDecimal(18, 6)
                    .Nullable();
            }

            if (Schema.Table(tableName).Exists() && Schema.Table(tableName).Column(fieldPercentName).Exists())
            {
                Alter.Column(fieldPercentName)
                    .OnTable(tableName)
                    .AsDecimal(18, 6)
                    .Nullable();
            }

            if (Schema.Table(logTableName).Exists() && Schema.Table(logTableName).Column(fieldProductPercentName).Exists())
            {
                Alter.Column(fieldProductPercentName)
                    .OnTable(logTableName)
                    .AsDecimal(18, 6)
                    .Nullable();
            }

            if (Schema.Table(logTableName).Exists() && Schema.Table(logTableName).Column(fieldPercentName).Exists())
            {
                Alter.Column(fieldPercentName)
                    .OnTable(logTableName)
                    .AsDecimal(18, 6)
                    .Nullable();
            }
        }

        /// <summary>
        /// Follows the same pattern as the owner method. The beneficiary table has only the rent
        /// percentage column, so this method needs two guarded ALTERs instead of four.
        /// </summary>
        private void AlterPercentInUndertakingProductBeneficiary()
        {
            var tableName = UndertakingProductBeneficiary.Definition.TableName;
            var logTableName = tableName + "Log";
            var fieldPercentName = UndertakingProductBeneficiary.FieldsName.PercentageParticipationRent;

            if (Schema.Table(tableName).Exists() && Schema.Table(tableName).Column(fieldPercentName).Exists())
            {
                Alter.Column(fieldPercentName)
                    .OnTable(tableName)
                    .AsDecimal(18, 6)
                    .Nullable();
            }

            if (Schema.Table(logTableName).Exists() && Schema.Table(logTableName).Column(fieldPercentName).Exists())
            {
                Alter.Column(fieldPercentName)
                    .OnTable(logTableName)
                    .AsDecimal(18, 6)
                    .Nullable();
            }
        }
    }
}
