/*
 * Adds an optional numeric user field UsageId, with edit size 11, to table OITB on the upward run,
 * then has the query service bind a usage query.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations;

[Migration(20161209143001)]
public class _20161209143001_Create_UsageId_In_OITB : MigrationSbo
{
    public QueryUserService serv = new(new SboRepository());
    public static readonly string tableName = "OITB";

    public override void Down()
    {

    }

    public override void Up()
    {
        AddUserField(new[] { GetUsageId() });
        // Runs only after AddUserField returns, so an exception there skips this binding.
        serv.BindUsageQuery();
    }

    private UserField GetUsageId()
    {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "UsageId",
            FieldDescription = "Utilização de Compra",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Numeric,
            EditSize = 11
        };
    }
}
