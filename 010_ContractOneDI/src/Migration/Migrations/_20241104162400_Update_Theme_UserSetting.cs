/*
 * Sets the Theme of every stored user-settings record to "sap_horizon", overwriting any earlier
 * value; if the user-settings table is absent nothing happens.
 */
using ContractOne.DI.ContractOneWs.Users;
using ContractOne.DI.Factory;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using System.Collections.Generic;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20241104162400)]
    public class _20241104162400_Update_Theme_UserSetting : MigrationSbo
    {
        private readonly string TABLE_NAME = UserSettings.Definition.TableName;

        public override void Down()
        {
        }

        public override void Up()
        {
            if (!Schema.Table(TABLE_NAME).Exists())
                return;

            UpdateUserSettings();
        }

        private void UpdateUserSettings()
        {
            List<UserSettings> userSettings = DBContractOne.GetAll<UserSettings>();

            // Each record is saved by its own Update call, so an empty table causes no writes at
            // all.
            foreach (UserSettings userSetting in userSettings)
            {
                userSetting.Theme = "sap_horizon";
                userSetting.SetModifyState();
                userSetting.Update();
            }
        }
    }
}
