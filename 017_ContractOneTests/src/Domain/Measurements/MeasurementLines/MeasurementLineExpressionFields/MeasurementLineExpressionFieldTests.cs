/*
 * Tests MeasurementLineExpressionField, a mapped row holding a document source, field name,
 * description and value for a measurement line. Validate is checked one rule at a time: a shared
 * valid field is built, one property is broken, and the test expects a plain Exception carrying
 * the localized text for that rule. Other tests check that SourceEnum and TypeEnum read and write
 * the numeric SourceId and TypeId columns, and that the class maps to its table.
 */
using System.Reflection;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineExpressionFields;
using ContractOne.Domain.Settings.DocumentExpressions;
using LinqToDB.Mapping;

namespace ContractOne.Tests.Domain.Measurements.MeasurementLines.MeasurementLineExpressionFields;

[TestFixture]
public class MeasurementLineExpressionFieldTests
{
    /// <summary>
    /// Returns a field that passes every Validate rule. Each negative test changes one property, so
    /// only the rule under test can fire.
    /// </summary>
    private static MeasurementLineExpressionField CriaCampoValido()
    {
        return new MeasurementLineExpressionField
        {
            SourceEnum = DocumentExpressionLineSourceEnum.ContractLine,
            DocFieldName = "PriceUnit",
            DocFieldDescription = "Preço unitário",
            DocValue = 10m
        };
    }

    [Test]
    public void Validate_NaoDeveLancarExcecao_QuandoCampoForValido()
    {
        var sut = CriaCampoValido();

        Assert.DoesNotThrow(() => sut.Validate());
    }

    [Test]
    public void Validate_DeveLancarExcecao_QuandoLocalDoDocumentoNaoForInformado()
    {
        var sut = CriaCampoValido();
        sut.SourceEnum = DocumentExpressionLineSourceEnum.None;

        // Assert.Throws<Exception> requires the exact type Exception, so a derived exception type
        // thrown by Validate would fail this test.
        var result = Assert.Throws<Exception>(() => sut.Validate());
        Assert.That(result.Message, Is.EqualTo("Local do documento não informado.".i18n()));
    }

    /// <summary>
    /// Null and empty names both count as missing and must yield the same message.
    /// </summary>
    [TestCase(null)]
    [TestCase("")]
    public void Validate_DeveLancarExcecao_QuandoCampoNaoForInformado(string nomeDoCampo)
    {
        var sut = CriaCampoValido();
        sut.DocFieldName = nomeDoCampo;

        var result = Assert.Throws<Exception>(() => sut.Validate());
        Assert.That(result.Message, Is.EqualTo("Campo não informado.".i18n()));
    }

    [TestCase(null)]
    [TestCase("")]
    public void Validate_DeveLancarExcecao_QuandoDescricaoNaoForInformada(string descricao)
    {
        var sut = CriaCampoValido();
        sut.DocFieldDescription = descricao;

        var result = Assert.Throws<Exception>(() => sut.Validate());
        Assert.That(result.Message, Is.EqualTo("Descrição não informada.".i18n()));
    }

    [Test]
    public void Validate_DeveLancarExcecao_QuandoValorDoCampoForZero()
    {
        var sut = CriaCampoValido();
        // Zero is treated as no value, so a field whose real value is zero cannot pass validation.
        sut.DocValue = 0m;

        var result = Assert.Throws<Exception>(() => sut.Validate());
        Assert.That(result.Message, Is.EqualTo("Valor do campo não informado.".i18n()));
    }

    /// <summary>
    /// Only None reports an undefined source; every real source, including ProductCharge and
    /// ContractLine, does not.
    /// </summary>
    [TestCase(DocumentExpressionLineSourceEnum.None, true)]
    [TestCase(DocumentExpressionLineSourceEnum.ProductCharge, false)]
    [TestCase(DocumentExpressionLineSourceEnum.ContractLine, false)]
    public void IsSourceNone_DeveIndicarLocalNaoDefinido_QuandoLocalForInformado(DocumentExpressionLineSourceEnum local, bool esperado)
    {
        // Only SourceEnum is set, and the other validation rules do not matter here because
        // IsSourceNone is called without Validate.
        var sut = new MeasurementLineExpressionField
        {
            SourceEnum = local
        };

        var result = sut.IsSourceNone();

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.EqualTo(esperado));
            // Setting SourceEnum must also write the numeric SourceId; for example, ContractLine
            // stores (int)ContractLine.
            Assert.That(sut.SourceId, Is.EqualTo((int)local));
        });
    }

    [Test]
    public void MeasurementLineExpressionField_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var sut = new MeasurementLineExpressionField
        {
            Id = 1,
            MeasurementLineId = 2,
            DocId = 3,
            SourceId = (int)DocumentExpressionLineSourceEnum.ProductCharge,
            DocFieldName = "Quantity",
            DocFieldDescription = "Quantidade",
            DocValue = 4.5m,
            TypeId = (int)DocumentExpressionLineTypeEnum.Summation
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.MeasurementLineId, Is.EqualTo(2));
            Assert.That(sut.DocId, Is.EqualTo(3));
            Assert.That(sut.SourceEnum, Is.EqualTo(DocumentExpressionLineSourceEnum.ProductCharge));
            Assert.That(sut.DocFieldName, Is.EqualTo("Quantity"));
            Assert.That(sut.DocFieldDescription, Is.EqualTo("Quantidade"));
            Assert.That(sut.DocValue, Is.EqualTo(4.5m));
            Assert.That(sut.TypeEnum, Is.EqualTo(DocumentExpressionLineTypeEnum.Summation));
        });
    }

    [Test]
    public void TypeEnum_DeveAtualizarAColunaNumerica_QuandoEnumForAtribuido()
    {
        var sut = new MeasurementLineExpressionField();

        sut.TypeEnum = DocumentExpressionLineTypeEnum.Value;

        // This is the reverse direction of the TypeId/TypeEnum mapping: assigning the enum updates
        // the stored integer.
        Assert.That(sut.TypeId, Is.EqualTo((int)DocumentExpressionLineTypeEnum.Value));
    }

    [Test]
    public void Table_DeveApontarParaTabelaDeCampoDeExpressao_QuandoOMapeamentoForInspecionado()
    {
        var tipo = typeof(MeasurementLineExpressionField);

        var result = tipo.GetCustomAttribute<TableAttribute>();

        Assert.That(result?.Name, Is.EqualTo("IV_C1_MeasurementLineExpressionField"));
    }
}
