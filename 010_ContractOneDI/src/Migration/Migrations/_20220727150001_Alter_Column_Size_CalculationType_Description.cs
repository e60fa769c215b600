/*
 * Widens the description column of the calculation type table and its Log companion to a
 * 200-character string, skipping any table or column that does not exist.
 */
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
	[Migration(20220727150001, TransactionBehavior.None)]
	public class _20220727150001_Alter_Column_Size_CalculationType_Description : MigrationSbo
	{
		private string TABLE_NAME = CalculationType.Definition.TableName;
		private string LOG_TABLE_NAME = CalculationType.Definition.TableName + "Log";
		private string FIELD_NAME = CalculationType.FieldsName.Description;
		private int NEW_COLUMN_SIZE = 200;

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

			// The Log table is checked separately, so it is widened even when the main table is
			// missing.
			if (Schema.Table(LOG_TABLE_NAME).Exists()
				&& Schema.Table(LOG_TABLE_NAME).Column(FIELD_NAME).Exists())
			{
				Alter.Column(FIELD_NAME).OnTable(LOG_TABLE_NAME).AsString(NEW_COLUMN_SIZE);
			}
		}
	}
}
