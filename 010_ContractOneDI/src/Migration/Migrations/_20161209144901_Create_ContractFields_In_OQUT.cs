/*
 * Adds five optional user fields to table OQUT: a Y/N flag CreditAnalysisIsOK and four numeric
 * fields of edit size 11 (Classification, ContractId, InstallmentId, MeasureId). It then binds the
 * classification query. Only the flag takes its description from
 * QueryUserService.UserFieldsDescription; the others use literal text.
 */
using ContractOne.DI.Migration.SBO;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using FluentMigrator;
using SAPbobsCOM;

namespace ContractOne.DI.Migration.Migrations;


[Migration(20161209144901)]
public class _20161209144901_Create_ContractFields_In_OQUT : MigrationSbo
{
    private QueryUserService serv = new(new SboRepository());
    public static readonly string tableName = "OQUT";

    public override void Down()
    {

    }

    public override void Up()
    {
        // The array order sets the order in which AddUserField receives the definitions;
        // InstallmentId comes before MeasureId here, unlike the method order below.
        AddUserField(new[] {
            GetCreditAnalysis(),GetClassification(),GetContractId(),GetInstallmentId(),GetMeasureId()
        });
        // Binding runs after the fields are added, and only for Classification; the other numeric
        // fields get no query here.
        serv.BindClassificationQuery();
    }


    /// <summary>
    /// EditSize 1 matches the one-character keys N and Y in ValidValues, each paired with its
    /// descriptive text.
    /// </summary>
    private UserField GetCreditAnalysis()
    {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "CreditAnalysisIsOK",
            FieldDescription = QueryUserService.UserFieldsDescription.CreditAnalysisIsOK,
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Alpha,
            EditSize = 1,
            ValidValues = new Dictionary<string, string>()
            {
                {"N", "Não"},
                {"Y", "Sim"}
            }
        };
    }

    private UserField GetClassification()
    {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "Classification",
            FieldDescription = "Classificação",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Numeric,
            EditSize = 11
        };
    }

    private UserField GetContractId()
    {
        return new UserField
        {
            SboTableName = tableName,
            FieldName = "ContractId",
            FieldDescription = "Nº do Contrato",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Numeric,
            EditSize = 11
        };
    }

    /// <summary>
    /// The parenthesised initializer new UserField() builds the same kind of object as the
    /// brace-only form above.
    /// </summary>
    private UserField GetMeasureId()
    {
        return new UserField()
        {
            SboTableName = tableName,
            FieldName = "MeasureId",
            FieldDescription = "Nº da medição",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Numeric,
            EditSize = 11
        };
    }

    private UserField GetInstallmentId()
    {
        return new UserField()
        {
            SboTableName = tableName,
            FieldName = "InstallmentId",
            FieldDescription = "Nº da parcela",
            Mandatory = BoYesNoEnum.tNO,
            Type = BoFieldTypes.db_Numeric,
            EditSize = 11
        };
    }
}
