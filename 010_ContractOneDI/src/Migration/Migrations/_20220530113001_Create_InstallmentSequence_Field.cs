/*
 * Adds one optional numeric user field for the installment sequence to the OQUT table, with an
 * edit size of 11 and a name and description taken from QueryUserService. Up builds the field in
 * GetInstallmentSequence and passes it to AddUserField.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
	[Migration(20220530113001, TransactionBehavior.None)]
	public class _20220530113001_Create_InstallmentSequence_Field : MigrationSbo
	{
		/// <summary>
		/// Public and static, so the table name can be read without an instance of the migration.
		/// </summary>
		public static readonly string tableName = "OQUT";

		#region :: Down Migration ::
		public override void Down()
		{

		}
		#endregion

		#region :: Up Migration ::
		public override void Up()
		{
			AddUserField(
				GetInstallmentSequence());
		}
		#endregion

		private UserField GetInstallmentSequence()
		{
			var userField = new UserField()
			{
				SboTableName = tableName,
				FieldName = QueryUserService.UserFieldsName.InstallmentSeq,
				FieldDescription = QueryUserService.UserFieldsDescription.InstallmentSeq,
				Mandatory = BoYesNoEnum.tNO,
				Type = BoFieldTypes.db_Numeric,
				EditSize = 11,
			};

			return userField;
		}
	}
}
