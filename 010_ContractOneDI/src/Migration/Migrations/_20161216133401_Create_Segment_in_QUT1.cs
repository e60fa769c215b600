/*
 * Adds one optional alphanumeric user field SegRecDLO, up to 12 characters, to table QUT1, with no
 * query binding.
 */
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations;

[Migration(20161216133401)]
public class _20161216133401_Create_Segment_in_QUT1 : MigrationSbo
{
    /// <summary>
    /// A compile-time constant here, where the other migrations use readonly fields; either gives
    /// the same table name.
    /// </summary>
    private const string TableName = "QUT1";

    public override void Down()
    {
    }

    public override void Up()
    {
        AddUserField(new[] {GetSegRecDLO()});
    }

    private UserField GetSegRecDLO()
    {
        return new UserField
        {
            SboTableName = TableName,
            FieldName = "SegRecDLO",
            FieldDescription = "Segmento DLO / MBC",
            EditSize = 12,
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Alpha
        };
    }
}
