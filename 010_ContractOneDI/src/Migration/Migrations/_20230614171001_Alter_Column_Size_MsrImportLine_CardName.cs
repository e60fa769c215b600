/*
 * Widens the CardName column of the measurement import line table to 200 characters, only when the
 * table and the column both exist. Unlike the other size migrations, it alters no Log table. Down
 * makes no change.
 */
using ContractOne.DI.Contracts.Measurements.MeasurementImports;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20230614171001)]
    public class _20230614171001_Alter_Column_Size_MsrImportLine_CardName : MigrationSbo
    {
        private string TABLE_NAME = MeasurementImportLine.Definition.TableName;
        private string FIELD_NAME = MeasurementImportLine.FieldsName.CardName;
        private int NEW_COLUMN_SIZE = 200;

        public override void Down()
        {
        }

        public override void Up()
        {
            // A missing table or column skips the alter instead of failing the migration.
            if (Schema.Table(TABLE_NAME).Exists()
                && Schema.Table(TABLE_NAME).Column(FIELD_NAME).Exists())
            {
                Alter.Column(FIELD_NAME)
                    .OnTable(TABLE_NAME)
                    .AsString(NEW_COLUMN_SIZE);
            }
        }
    }
}
