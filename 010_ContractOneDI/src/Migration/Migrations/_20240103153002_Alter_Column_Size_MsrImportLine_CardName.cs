/*
 * Widens the CardName column of the measurement import line table to a nullable string of 200
 * characters, but only when both the table and the column exist. Unlike the neighbouring size
 * changes, there is no "Log" table to alter. Down does nothing.
 */
using ContractOne.DI.Contracts.Measurements.MeasurementImports;
using ContractOne.DI.Migration.SBO;
using FluentMigrator;

namespace ContractOne.DI.Migration.Migrations
{
    [Migration(20240103153002)]
    public class _20240103153002_Alter_Column_Size_MsrImportLine_CardName : MigrationSbo
    {
        private string TABLE_NAME = MeasurementImportLine.Definition.TableName;
        private string FIELD_NAME = MeasurementImportLine.FieldsName.CardName;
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
        }
    }
}
