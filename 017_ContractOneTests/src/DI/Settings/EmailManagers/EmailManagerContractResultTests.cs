/*
 * Checks EmailManagerContractResult.ReplaceTags, which turns a template containing [FieldName]
 * tags into message text from the properties of one contract result. Every test builds the same
 * result through CreateContractResult and asserts on the returned string. The cases cover the
 * company code format, contract and partner fields, no leftover brackets, text without tags, and a
 * null or empty template.
 */
namespace ContractOne.Tests.DI.Settings.EmailManagers;

using ContractOne.DI.Settings.EmailManagers.Results;
using NUnit.Framework;

[TestFixture]
public class EmailManagerContractResultTests
{
    private const int CONTRACT_ID = 21758;
    private const int COMPANY_ID = 1;
    private const string ALTERNATIVE_NUMBER = "CONTRATO-MODELO-V3";
    private const string CARD_CODE = "F00001";
    private const string CARD_NAME = "EXEMPLO SISTEMAS LTDA";
    private const string COMPANY_NAME = "EXEMPLO";

    /// <summary>
    /// Returns a new instance on each call, so no test sees changes made by another.
    /// </summary>
    private EmailManagerContractResult CreateContractResult() => new()
    {
        ContractId = CONTRACT_ID,
        AlternativeNumber = ALTERNATIVE_NUMBER,
        CardCode = CARD_CODE,
        CardName = CARD_NAME,
        CompanyId = COMPANY_ID,
        CompanyName = COMPANY_NAME
    };

    [Test]
    public void DeveSubstituirTagDoCodigoDaFilialComQuatroDigitos()
    {
        // Arrange
        var contractResult = CreateContractResult();

        // CompanyId 1 is written zero-padded to four digits, giving "0001".
        var message = contractResult.ReplaceTags(
            $"Filial [{EmailManagerContractResult.FieldsName.CompanyId}]");

        // Assert
        Assert.That(message, Is.EqualTo("Filial 0001"));
    }

    [Test]
    public void DeveSubstituirTagDoNomeDaFilial()
    {
        // Arrange
        var contractResult = CreateContractResult();

        var message = contractResult.ReplaceTags(
            $"Filial [{EmailManagerContractResult.FieldsName.CompanyName}]");

        // Assert
        Assert.That(message, Is.EqualTo($"Filial {COMPANY_NAME}"));
    }

    [Test]
    public void DeveSubstituirTagsDoContratoEDoParceiro()
    {
        // Arrange
        var contractResult = CreateContractResult();
        var template =
            $"[{EmailManagerContractResult.FieldsName.ContractId}] " +
            $"[{EmailManagerContractResult.FieldsName.AlternativeNumber}] " +
            $"[{EmailManagerContractResult.FieldsName.CardCode}] " +
            $"[{EmailManagerContractResult.FieldsName.CardName}]";

        // Four tags separated by spaces. Each tag is replaced by its property value and the spaces
        // are kept, so the output is the four values joined by single spaces.
        var message = contractResult.ReplaceTags(template);

        // Assert
        Assert.That(
            message,
            Is.EqualTo($"{CONTRACT_ID} {ALTERNATIVE_NUMBER} {CARD_CODE} {CARD_NAME}"));
    }

    [Test]
    public void NaoDeveRestarTagDeFilialNoTextoSubstituido()
    {
        // Arrange
        var contractResult = CreateContractResult();
        var template =
            $"Filial [{EmailManagerContractResult.FieldsName.CompanyId}] " +
            $"- [{EmailManagerContractResult.FieldsName.CompanyName}]";

        // Asserts only that no "[" remains, meaning both company tags were recognised and
        // replaced.
        var message = contractResult.ReplaceTags(template);

        // Assert
        Assert.That(message, Does.Not.Contain("["));
    }

    [Test]
    public void NaoDeveAlterarTemplateSemTags()
    {
        // Arrange
        var contractResult = CreateContractResult();

        // Text with no tags must come back unchanged.
        var message = contractResult.ReplaceTags(
            "Este é um alerta automático do ContractPlus.");

        // Assert
        Assert.That(
            message,
            Is.EqualTo("Este é um alerta automático do ContractPlus."));
    }

    [Test]
    [TestCase(null)]
    [TestCase("")]
    public void DeveRetornarTextoVazioQuandoTemplateNaoInformado(string template)
    {
        // Arrange
        var contractResult = CreateContractResult();

        // Both null and "" yield an empty string rather than an exception.
        var message = contractResult.ReplaceTags(template);

        // Assert
        Assert.That(message, Is.Empty);
    }
}
