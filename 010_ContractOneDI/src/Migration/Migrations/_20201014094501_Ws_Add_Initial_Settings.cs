using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using FluentMigrator;
using Obberel.Framework;
using SettingAlias = ContractOne.DI.Settings.Setting;

namespace ContractOne.DI.Migration.Migrations
{
    /// <summary>
    /// Seeds a single default settings row, setting both term values to 1 where the table has
    /// those columns (settings tables made by this version have neither: there the row takes the
    /// settings' defaults). It does this only when the table exists and holds no rows, so a rerun
    /// never duplicates the row.
    /// </summary>
    [Migration(20201014094501)]
    public class _20201014094501_Ws_Add_Initial_Settings : SBO.MigrationSbo
    {
        public override void Down() { }

        public override void Up()
        {
            if (Schema.Table(SettingAlias.Definition.TableName).Exists() &&
                DBContractOne.GetAll<SettingAlias>().IsEmpty())
            {
                if (!Schema.Table(SettingAlias.Definition.TableName).Column("ExtraTermBeforeEndDocument").Exists())
                    DBContractOne.CreateObject<SettingAlias>().Save();
                else
                Insert.IntoTable(SettingAlias.Definition.TableName).Row(new 
                {
                    ExtraTermBeforeEndDocument = 1,
                    ExpireTimeForPendingDocument = 1
                });
            }
        }
    }
}
