/*
 * Sets the validation kind of each stored UserFieldD record that is not tied to a user field
 * query. The kind is entities linked when a linked table is named, valid values when its
 * serialized valid-value list has items, and none otherwise. Each record in the Modified state is
 * then written back with Update.
 */
using ContractOne.Common.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.UserFieldsDoc;
using FluentMigrator;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Migration.Migrations
{
	[Migration(20220805160001, TransactionBehavior.None)]
	public class _20220805160001_Update_UserFieldD_Validation : MigrationSbo
	{
		private readonly string TABLE_NAME = UserFieldD.Definition.TableName;

		public override void Down()
		{
		}

		public override void Up()
		{
			if (!Schema.Table(TABLE_NAME).Exists())
			{
				return;
			}

			List<UserFieldD> userFieldDs = DBContractOne.GetAll<UserFieldD>();

			foreach (var userFieldD in userFieldDs)
			{
				// Records with a positive query id keep their current validation kind and are not
				// updated.
				if (userFieldD.UserFieldQueryId > 0)
				{
					continue;
				}

				if (!string.IsNullOrEmpty(userFieldD.LinkedTable))
				{
					userFieldD.ValidationEnum = UserFieldValidationEnum.EntitiesLinked;
					userFieldD.SetModifyState();
				}
				else
				{
					// ValidValues is deserialized with camel-case names, and a list with at least
					// one entry selects the valid values kind.
					List<UserFieldValidValue> userFieldValidValues = userFieldD.ValidValues.DeserializeCamelCase<List<UserFieldValidValue>>();

					if (userFieldValidValues.Count > 0)
					{
						userFieldD.ValidationEnum = UserFieldValidationEnum.ValidValues;
						userFieldD.SetModifyState();
					}
					else
					{
						userFieldD.ValidationEnum = UserFieldValidationEnum.none;
						userFieldD.SetModifyState();
					}
				}

				if (eState.Modified.Equals(userFieldD.StateRecord))
				{
					userFieldD.Update();
				}
			}
		}
	}
}
