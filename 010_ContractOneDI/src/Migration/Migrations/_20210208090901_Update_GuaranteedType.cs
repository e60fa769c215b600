/*
 * Fills in missing type values on the guaranteed measurement lines. Up sets the type column to 1
 * on every row where it is null, using a raw SQL statement run on the SQL Server connection.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using Obberel.DI;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.DI.Migration.Migrations
{
	[Migration(20200208090901, TransactionBehavior.None)]
	public class _20210208090901_Update_GuaranteedType : MigrationSbo
	{
		#region :: Down Migration ::
		public override void Down()
		{
		}
		#endregion

		#region :: Up Migration ::

		public override void Up()
		{
			// Returns without change unless the guaranteed type table, the line table and the line
			// table's type column all exist, so the UPDATE never targets a missing object.
			if (!Schema.Table(GuaranteedType.Definition.TableName).Exists() ||
				!Schema.Table(MeasurementLineGuaranteed.Definition.TableName).Exists() ||
				!Schema.Table(MeasurementLineGuaranteed.Definition.TableName)
					   .Column(MeasurementLineGuaranteed.FieldsName.Type).Exists())
			{
				return;
			}

			var queryUpdate = $"UPDATE [{MeasurementLineGuaranteed.Definition.TableName}] " +
							  $"SET [{MeasurementLineGuaranteed.FieldsName.Type}] = 1 " +
							  $"WHERE [{MeasurementLineGuaranteed.FieldsName.Type}] IS NULL";

			queryUpdate = SqlFormat.FormatQuery(queryUpdate);

			Connection.Instance.SqlServerExecute(queryUpdate, (IEnumerable<TableAdapterField>)null);
		}
		#endregion
	}
}
