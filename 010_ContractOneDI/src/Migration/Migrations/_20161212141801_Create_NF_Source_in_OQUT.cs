/*
 * Adds one optional numeric user field, Source_Id_NF with edit size 11, to table OQUT, and binds
 * no query.
 */
using ContractOne.DI.Migration.SBO;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations;

[Migration(20161212141801)]
public class _20161212141801_Create_NF_Source_in_OQUT : MigrationSbo
{
    /// <summary>
    /// An instance field rather than static as in most of the other migrations; the value is still
    /// just the target table name.
    /// </summary>
    public readonly string TableName = "OQUT";

    public override void Down()
    {
    }

    public override void Up()
    {
        AddUserField(new[] {GetNFSource()});
    }

    private UserField GetNFSource()
    {
        return new UserField
        {
            SboTableName = TableName,
            FieldName = "Source_Id_NF",
            FieldDescription = "Codigo da NF de origem",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Numeric,
            EditSize = 11
        };
    }
}
