/*
 * Widens the quantity column of the product expense period line table, and of its Log companion
 * table, to decimal(18, 6). Each change runs only when both the table and the column exist, so a
 * database lacking either is skipped rather than failing.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Undertakings.Products.ProductExpenses;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
	[Migration(20210806165101, TransactionBehavior.None)]
	public class _20210806165101_Alter_Column_Size_PeriodLine_Quantity : MigrationSbo
	{
		public override void Down()
		{

		}

		public override void Up()
		{
			if (Schema.Table(ProductExpensePeriodLine.Definition.TableName).Exists()
				&& Schema.Table(ProductExpensePeriodLine.Definition.TableName).Column(ProductExpensePeriodLine.FieldsName.Quantity).Exists())
			{
				// Precision 18 with scale 6 leaves 12 digits before the decimal point, so
				// 123456789012.123456 is the widest value that fits.
				Alter.Column(ProductExpensePeriodLine.FieldsName.Quantity).OnTable(ProductExpensePeriodLine.Definition.TableName).AsDecimal(18, 6);
			}

			if (Schema.Table(ProductExpensePeriodLine.Definition.TableName + "Log").Exists()
				&& Schema.Table(ProductExpensePeriodLine.Definition.TableName + "Log").Column(ProductExpensePeriodLine.FieldsName.Quantity).Exists())
			{
				Alter.Column(ProductExpensePeriodLine.FieldsName.Quantity).OnTable(ProductExpensePeriodLine.Definition.TableName + "Log").AsDecimal(18, 6);
			}
		}
	}
}
