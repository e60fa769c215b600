/*
 * Widens the Description column of the measurement line calc-type script table, and of its Log
 * companion table, to 200 characters. Each table is altered only when both the table and the
 * column exist, so a database missing either is skipped rather than failing. Down makes no change.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Contracts.Measurements;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20230109173001)]
    public class _20230109173001_Alter_Column_Size_MsrLineCalcTypeScript_Description : MigrationSbo
    {
        private string TABLE_NAME = MeasurementLineCalcTypeScript.Definition.TableName;
        /// <summary>
        /// The log table name is the main table name with "Log" appended.
        /// </summary>
        private string LOG_TABLE_NAME = MeasurementLineCalcTypeScript.Definition.TableName + "Log";
        private string FIELD_NAME = MeasurementLineCalcTypeScript.FieldsName.Description;
        private int NEW_COLUMN_SIZE = 200;

        public override void Down()
        {
        }

        public override void Up()
        {
            if (Schema.Table(TABLE_NAME).Exists()
                && Schema.Table(TABLE_NAME).Column(FIELD_NAME).Exists())
            {
                Alter.Column(FIELD_NAME)
                    .OnTable(TABLE_NAME)
                    .AsString(NEW_COLUMN_SIZE);
            }

            // This is checked separately from the main table, so the log table is still altered
            // when the main table is absent.
            if (Schema.Table(LOG_TABLE_NAME).Exists()
                && Schema.Table(LOG_TABLE_NAME).Column(FIELD_NAME).Exists())
            {
                Alter.Column(FIELD_NAME)
                    .OnTable(LOG_TABLE_NAME)
                    .AsString(NEW_COLUMN_SIZE);
            }
        }
    }
}
