/*
 * Widens the Description column of the measurement line calc-type script table, and of its "Log"
 * companion, to a nullable string of NEW_COLUMN_SIZE (200) characters. Each table is altered only
 * when both it and the column exist, so either may be missing without the migration failing. Down
 * does nothing.
 */
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20240103153001)]
    public class _20240103153001_Alter_Column_Size_MsrLineCalcTypeScript_Description : MigrationSbo
    {
        private string TABLE_NAME = MeasurementLineCalcTypeScript.Definition.TableName;
        private string LOG_TABLE_NAME = MeasurementLineCalcTypeScript.Definition.TableName + "Log";
        private string FIELD_NAME = MeasurementLineCalcTypeScript.FieldsName.Description;
        /// <summary>
        /// Both ALTERs use this one size, which keeps the log table in step with the base table.
        /// </summary>
        private int NEW_COLUMN_SIZE = 200;

        public override void Down()
        {
        }

        public override void Up()
        {
            if (Schema.Table(TABLE_NAME).Exists() && Schema.Table(TABLE_NAME).Column(FIELD_NAME).Exists())
            {
                Alter.Column(FIELD_NAME).OnTable(TABLE_NAME)
                    .AsString(NEW_COLUMN_SIZE)
                    .Nullable();
            }

            if (Schema.Table(LOG_TABLE_NAME).Exists() && Schema.Table(LOG_TABLE_NAME).Column(FIELD_NAME).Exists())
            {
                Alter.Column(FIELD_NAME).OnTable(LOG_TABLE_NAME)
                    .AsString(NEW_COLUMN_SIZE)
                    .Nullable();
            }
        }
    }
}
