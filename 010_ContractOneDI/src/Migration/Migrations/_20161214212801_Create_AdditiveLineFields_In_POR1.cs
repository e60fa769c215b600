/*
 * Adds two optional numeric user fields of edit size 11 to table POR1, MeasurementById and
 * FinancialIndexId. It then calls BindMeasurementBy and BindFinancialIndex on the query service,
 * in that order.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations;


[Migration(20161214212801)]
public class _20161214212801_Create_AdditiveLineFields_In_POR1 : MigrationSbo
{
    private QueryUserService serv = new QueryUserService(new SboRepository());
    public static readonly string tableName = "POR1";

    public override void Down()
    {

    }

    public override void Up()
    {
        // Both bindings run only after AddUserField returns; if the first binding throws, the
        // second never runs.
        AddUserField(new[] {GetMeasurementById(), GetFinancialIndex()});
        serv.BindMeasurementBy();
        serv.BindFinancialIndex();
    }

    private UserField GetMeasurementById()
    {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "MeasurementById",
            FieldDescription = "Tipo de Medição",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Numeric,
            EditSize = 11
        };
    }


    /// <summary>
    /// The method name drops the Id suffix that the stored field name FinancialIndexId carries.
    /// </summary>
    private UserField GetFinancialIndex()
    {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "FinancialIndexId",
            FieldDescription = "Índice Financeiro",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Numeric,
            EditSize = 11
        };
    }


}
