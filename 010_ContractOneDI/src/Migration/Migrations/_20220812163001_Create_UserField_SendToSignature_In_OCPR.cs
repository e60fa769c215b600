/*
 * Adds one optional single-character alphanumeric user field for sending to signature to the OCPR
 * table. It is named through QueryUserService and limited to the valid values N and Y.
 * GetCreditAnalysis builds the field and Up passes it to AddUserField.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.DI.Migration.Migrations
{
	[Migration(20220812163001, TransactionBehavior.None)]
	public class _20220812163001_Create_UserField_SendToSignature_In_OCPR : MigrationSbo
	{
		const string TABLE_NAME = "OCPR";

		public override void Down()
		{
		}

		public override void Up()
		{
			AddUserField(
				GetCreditAnalysis()
				);
		}

		private UserField GetCreditAnalysis()
		{
			// An edit size of 1 matches the one-character codes N and Y.
			var userField = new UserField()
			{
				SboTableName = TABLE_NAME,
				FieldName = QueryUserService.UserFieldsName.SendToSignature,
				FieldDescription = QueryUserService.UserFieldsDescription.SendToSignature,
				Mandatory = BoYesNoEnum.tNO,
				Type = BoFieldTypes.db_Alpha,
				EditSize = 1,
				ValidValues = new Dictionary<string, string>
				{
					{ "N", "Não" },
					{ "Y", "Sim" },
				},
			};

			return userField;
		}
	}
}
