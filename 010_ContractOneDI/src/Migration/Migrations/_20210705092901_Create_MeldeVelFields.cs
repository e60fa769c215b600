/*
 * Adds two optional float user fields with the percentage subtype to the OINV table, one for
 * interest and one for fine, both named and described through QueryUserService. Up builds each
 * field with its own helper and passes both to AddUserField in one call.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations
{
	[Migration(20210705092901, TransactionBehavior.None)]
	public class _20210705092901_Create_MeldeVelFields : MigrationSbo
	{
		/// <summary>
		/// Both helpers read this name, so the two fields always land on the same table.
		/// </summary>
		const string tableName = "OINV";

		#region :: Down Migration ::
		public override void Down()
		{

		}
		#endregion

		#region :: Up Migration ::
		public override void Up()
		{
			// Both fields go in a single call, interest first and then fine.
			AddUserField(GetMeldeVelInterest(),
						 GetMeldeVelFine());
		}
        #endregion

        #region :: Methods ::
        private UserField GetMeldeVelInterest()
		{
			var userField = new UserField()
			{
				SboTableName = tableName,
				FieldName = QueryUserService.UserFieldsName.MeldeVelInterest,
				FieldDescription = QueryUserService.UserFieldsDescription.MeldeVelInterest,
				Mandatory = BoYesNoEnum.tNO,
				Type = BoFieldTypes.db_Float,
				SubType = BoFldSubTypes.st_Percentage
			};

			return userField;
		}

		private UserField GetMeldeVelFine()
		{
			var userField = new UserField()
			{
				SboTableName = tableName,
				FieldName = QueryUserService.UserFieldsName.MeldeVelFine,
				FieldDescription = QueryUserService.UserFieldsDescription.MeldeVelFine,
				Mandatory = BoYesNoEnum.tNO,
				Type = BoFieldTypes.db_Float,
				SubType = BoFldSubTypes.st_Percentage
			};

			return userField;
		}
        #endregion
    }
}
