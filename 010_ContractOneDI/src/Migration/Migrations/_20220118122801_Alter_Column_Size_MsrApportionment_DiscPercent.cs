/*
 * Changes the discount percent column to nullable decimal(18, 6) on the measurement apportionment
 * table, its Log companion and the measurement apportionment line table. Up runs the header helper
 * first and the line helper second. Each alteration is skipped unless both its table and its
 * column exist.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
	[Migration(20220118122801, TransactionBehavior.None)]
	public class _20220118122801_Alter_Column_Size_MsrApportionment_DiscPercent : MigrationSbo
	{
		public override void Down()
		{
		}

		public override void Up()
		{
			AlterDisPercentInMeasurementApportionment();
			AlterDisPercentInMeasurementApportionmentLine();
		}

		private void AlterDisPercentInMeasurementApportionment()
		{
			if (Schema.Table(MeasurementApportionment.Definition.TableName).Exists()
				&& Schema.Table(MeasurementApportionment.Definition.TableName).Column(MeasurementApportionment.FieldsName.DiscPercent).Exists())
			{
				Alter.Column(MeasurementApportionment.FieldsName.DiscPercent).OnTable(MeasurementApportionment.Definition.TableName).AsDecimal(18, 6).Nullable();
			}

			// This check does not depend on the main table, so either table can be altered without
			// the other.
			if (Schema.Table(MeasurementApportionment.Definition.TableName + "Log").Exists()
				&& Schema.Table(MeasurementApportionment.Definition.TableName + "Log").Column(MeasurementApportionment.FieldsName.DiscPercent).Exists())
			{
				Alter.Column(MeasurementApportionment.FieldsName.DiscPercent).OnTable(MeasurementApportionment.Definition.TableName + "Log").AsDecimal(18, 6).Nullable();
			}
		}

		/// <summary>
		/// Only the line table itself is altered here; no Log table is checked for lines.
		/// </summary>
		private void AlterDisPercentInMeasurementApportionmentLine()
		{
			if (Schema.Table(MeasurementApportionmentLine.Definition.TableName).Exists()
				&& Schema.Table(MeasurementApportionmentLine.Definition.TableName).Column(MeasurementApportionmentLine.FieldsName.DiscPercent).Exists())
			{
				Alter.Column(MeasurementApportionmentLine.FieldsName.DiscPercent).OnTable(MeasurementApportionmentLine.Definition.TableName).AsDecimal(18, 6).Nullable();
			}
		}
	}
}
