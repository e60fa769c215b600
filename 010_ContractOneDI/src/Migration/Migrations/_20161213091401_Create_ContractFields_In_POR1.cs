/*
 * Adds two optional user fields to table POR1, a price-subtyped float MinimumValue and a
 * one-character MinimumValueTypeId limited to codes 1 and 2. It then binds the hired-unit query,
 * which is the same binding the QUT1 migration calls.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations;

[Migration(20161213091401)]
public class _20161213091401_Create_ContractFields_In_POR1 : MigrationSbo
{
    public QueryUserService serv = new (new SboRepository());
    public static readonly string tableName = "POR1";

    public override void Down()
    {
    }

    public override void Up()
    {
        AddUserField(new[] { GetMinimumValue(), GetMinimumValueTypeId()});
        // Runs after the two fields are added; it binds the same query as the QUT1 migration, not
        // one tied to MinimumValue.
        serv.BindUnitMeasureHiredQuery();
    }

    /// <summary>
    /// Float with price subtype, unlike the numeric fields elsewhere, so fractional amounts fit.
    /// </summary>
    private UserField GetMinimumValue()
    {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "MinimumValue",
            FieldDescription = "Valor Mínimo",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Float,
            SubType = BoFldSubTypes.st_Price,
            EditSize = 11
        };
    }


    /// <summary>
    /// Codes are stored as single characters, so EditSize 1 fits keys 1 and 2; a two-digit code
    /// would need a wider size.
    /// </summary>
    private UserField GetMinimumValueTypeId()
    {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "MinimumValueTypeId",
            FieldDescription = "Tipo do Valor Mínimo",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Alpha,
            EditSize = 1,
            ValidValues = new Dictionary<string, string>()
            {
                {"1", "Mensal"},
                {"2", "Global"},
            }
        };
    }

    private UserField GetUnitMeasureOrder()
    {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "UnitMeasureOrder",
            FieldDescription = "Unidade de Medida do Pedido",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Alpha,
            EditSize = 11
        };
    }


}
