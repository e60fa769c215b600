/*
 * Widens the description column of the product revenue type table and its Log companion to a
 * 100-character string. Each table is altered only when both the table and the column exist.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
	[Migration(20220624085001, TransactionBehavior.None)]
	public class _20220624085001_Alter_Column_Size_ProductRevenueType_Description : MigrationSbo
	{
		/// <summary>
		/// These instance fields are computed when the migration object is built, and both tables
		/// share the one column name and size.
		/// </summary>
		private string TABLE_NAME = ProductRevenueType.Definition.TableName;
		private string LOG_TABLE_NAME = ProductRevenueType.Definition.TableName + "Log";
		private string FIELD_NAME = ProductRevenueType.FieldsName.Description;
		private int NEW_COLUMN_SIZE = 100;

		public override void Down()
		{

		}

		public override void Up()
		{
			if (Schema.Table(TABLE_NAME).Exists()
				&& Schema.Table(TABLE_NAME).Column(FIELD_NAME).Exists())
			{
				Alter.Column(FIELD_NAME).OnTable(TABLE_NAME).AsString(NEW_COLUMN_SIZE);
			}

			if (Schema.Table(LOG_TABLE_NAME).Exists()
				&& Schema.Table(LOG_TABLE_NAME).Column(FIELD_NAME).Exists())
			{
				Alter.Column(FIELD_NAME).OnTable(LOG_TABLE_NAME).AsString(NEW_COLUMN_SIZE);
			}
		}
	}
}
