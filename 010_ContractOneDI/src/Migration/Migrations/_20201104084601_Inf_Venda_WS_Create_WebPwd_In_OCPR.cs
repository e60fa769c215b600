/*
 * Adds one optional alphanumeric user field, C1_WebPwd, to the OCPR table with an edit size of 60
 * characters, by passing a one-item array to AddUserField in Up.
 */
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.DI.Migration.Migrations
{
	[Migration(20201104084601, TransactionBehavior.None)]
	public class _20201104084601_Inf_Venda_WS_Create_WebPwd_In_OCPR : MigrationSbo
	{
		public override void Down()
		{
		}

		public override void Up()
		{
			var userFields = new List<UserField>(new[] {
                new UserField("OCPR", "C1_WebPwd", "Senha de acesso web", BoYesNoEnum.tNO, BoFieldTypes.db_Alpha, 60),
            });

			AddUserField(userFields.ToArray());
		}
	}
}
