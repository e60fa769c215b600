/*
 * Adds one optional memo user field RoyaltiesDesc of size 4000 to table OPOR, beside the Royalties
 * flag added there earlier; it binds no query.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations;

[Migration(20161221083601)]
public class _20161221083601_Create_RoyaltiesDesc_in_OPOR : MigrationSbo
{
    public QueryUserService serv = new(new SboRepository());
    public static readonly string tableName = "OPOR";

    public override void Down()
    {

    }

    public override void Up()
    {
        AddUserField(new[] {GetObjectContract()});
    }

    /// <summary>
    /// Builds the RoyaltiesDesc definition; the ObjectContract field is the one defined by the
    /// earlier OPOR migration.
    /// </summary>
    private UserField GetObjectContract()
    {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "RoyaltiesDesc",
            FieldDescription = "Royalties Descrição",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Memo,
            EditSize = 4000
        };
    }
}
