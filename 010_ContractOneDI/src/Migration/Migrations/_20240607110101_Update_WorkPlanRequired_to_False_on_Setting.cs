/*
 * Turns off WorkPlanRequired on the stored setting. If the setting table exists and GetSetting
 * returns a record with the flag set, the flag is cleared and the record is updated. A missing
 * table, a null setting, or a flag that is already off leaves everything as it is.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Settings;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20240607110101)]
    public class _20240607110101_Update_WorkPlanRequired_to_False_on_Setting : MigrationSbo
    {
        private string TABLE_NAME = Setting.Definition.TableName;

        public override void Down()
        {
        }

        public override void Up()
        {
            if(!Schema.Table(TABLE_NAME).Exists()) return;

            var setting = Setting.GetSetting();

            if(setting is not null && setting.WorkPlanRequired)
            {
                setting.WorkPlanRequired = false;
                setting.Update();
            }
        }
    }
}
