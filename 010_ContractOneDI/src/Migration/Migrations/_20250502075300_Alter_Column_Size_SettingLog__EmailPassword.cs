/*
 * Widens EmailPassword in the Setting log table, whose name is the Setting table name plus a "Log"
 * suffix, to a nullable string of 100 characters.
 */
using ContractOne.DI.Settings;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20250502075300)]
    public class _20250502075300_Alter_Column_Size_SettingLog__EmailPassword : ContractOne.DI.Migration.SBO.MigrationSbo
    {
        private string LOG_TABLE_NAME = Setting.Definition.TableName + "Log";
        private string FIELD_NAME = Setting.FieldsName.EmailPassword;
        private int NEW_COLUMN_SIZE = 100;

        public override void Down()
        {
        }

        public override void Up()
        {
            // Both the table and the column must exist; if either is missing, the migration does
            // nothing.
            if (Schema.Table(LOG_TABLE_NAME).Exists() && Schema.Table(LOG_TABLE_NAME).Column(FIELD_NAME).Exists())
                Alter.Column(FIELD_NAME)
                    .OnTable(LOG_TABLE_NAME).AsString(NEW_COLUMN_SIZE).Nullable();
        }
    }
}
