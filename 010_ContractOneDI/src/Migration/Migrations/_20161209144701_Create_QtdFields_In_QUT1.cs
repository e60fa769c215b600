/*
 * Adds two optional user fields to table QUT1, a numeric QtdHired and an alphanumeric
 * UnitMeasureHired, both with edit size 11, then binds the hired-unit query through the query
 * service.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations;


[Migration(20161209144701)]
public class _20161209144701_Create_QtdFields_In_QUT1 : MigrationSbo
{
    private QueryUserService serv = new(new SboRepository());
    public static readonly string tableName = "QUT1";

    public override void Down()
    {

    }

    public override void Up()
    {
        // Both definitions go in one AddUserField call, in array order; the binding below runs
        // only after that call returns.
        AddUserField(new[] {GetQtdHired(), GetUnitMeasureHired()});
        serv.BindUnitMeasureHiredQuery();
    }

    private UserField GetQtdHired()
    {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "QtdHired",
            FieldDescription = "Quantidade Contratada",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Numeric,
            EditSize = 11
        };
    }

    /// <summary>
    /// Alphanumeric rather than numeric, so the width of 11 limits the length of the text.
    /// </summary>
    private UserField GetUnitMeasureHired()
    {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "UnitMeasureHired",
            FieldDescription = "Unidade de Medida da locação",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Alpha,
            EditSize = 11
        };
    }


}
