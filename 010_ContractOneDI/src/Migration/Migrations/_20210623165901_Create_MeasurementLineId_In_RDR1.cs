/*
 * Adds one optional numeric user field to the RDR1 table, with an edit size of 11 and a name and
 * description taken from QueryUserService. Up builds the field through GetMeasurementLineId and
 * hands it to AddUserField.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
	[Migration(20210623165901, TransactionBehavior.None)]
	public class _20210623165901_Create_MeasurementLineId_In_RDR1 : MigrationSbo
	{
		#region :: Down Migration ::
		public override void Down()
		{

		}
		#endregion

		#region :: Up Migration ::
		public override void Up()
		{
			AddUserField(
				GetMeasurementLineId());
		}
		#endregion

		/// <summary>
		/// Builds a new field description on each call; nothing is cached between calls.
		/// </summary>
		private UserField GetMeasurementLineId()
		{
			var userField = new UserField()
			{
				SboTableName = "RDR1",
				FieldName = QueryUserService.UserFieldsName.MeasurementLineId,
				FieldDescription = QueryUserService.UserFieldsDescription.MeasurementLineId,
				Mandatory = BoYesNoEnum.tNO,
				Type = BoFieldTypes.db_Numeric,
				EditSize = 11,
			};

			return userField;
		}
	}
}
