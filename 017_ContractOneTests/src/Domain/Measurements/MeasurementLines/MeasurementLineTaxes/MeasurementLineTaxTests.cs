/*
 * These tests cover the measurement-line tax entity: the Validate rules for tax code, base-amount
 * percentage and owning measurement line, the payment-category check, plain property storage and
 * the LinqToDB table mapping. Each validation test starts from one valid tax and breaks a single
 * field, so each expected exception message points to exactly one rule.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;

[TestFixture]
public class MeasurementLineTaxTests
{
    /// <summary>
    /// This builds a baseline tax that passes Validate, and each test changes one field of it.
    /// </summary>
    private static MeasurementLineTax CriaImpostoValido()
    {
        return new MeasurementLineTax { MeasurementLineId = 1, WtCode = "IRRF", PrctBsAmnt = 100m };
    }

    /// <summary>
    /// Valid percentages run from just above zero up to and including 100, so both the small 0.01
    /// value and the upper bound must pass.
    /// </summary>
    [TestCase(0.01)]
    [TestCase(50)]
    [TestCase(100)]
    public void Validate_NaoDeveLancarExcecao_QuandoImpostoForValido(decimal percentualBase)
    {
        var sut = CriaImpostoValido();
        sut.PrctBsAmnt = percentualBase;

        Assert.DoesNotThrow(() => sut.Validate());
    }

    [TestCase(null)]
    [TestCase("")]
    public void Validate_DeveLancarExcecao_QuandoCodigoDoImpostoNaoForInformado(string codigo)
    {
        var sut = CriaImpostoValido();
        sut.WtCode = codigo;

        // Assert.Throws requires the exact Exception type, so an exception of a derived type would
        // fail this test.
        var result = Assert.Throws<Exception>(() => sut.Validate());
        // The expected text is run through the i18n extension, so the test expects Validate's
        // message in its localized form.
        Assert.That(result.Message, Is.EqualTo(@"O Código do imposto é obrigatório.".i18n()));
    }

    /// <summary>
    /// Zero and negative values are rejected as well as anything above 100. Together with the valid
    /// cases, this fixes the accepted range as greater than 0 and at most 100.
    /// </summary>
    [TestCase(0)]
    [TestCase(-1)]
    [TestCase(100.01)]
    public void Validate_DeveLancarExcecao_QuandoPercentualDoValorBaseForInvalido(decimal percentualBase)
    {
        var sut = CriaImpostoValido();
        sut.PrctBsAmnt = percentualBase;

        var result = Assert.Throws<Exception>(() => sut.Validate());
        Assert.That(result.Message, Is.EqualTo(@"Valor inválido para o campo [% do valor Base]".i18n()));
    }

    [Test]
    public void Validate_DeveLancarExcecao_QuandoLinhaDaMedicaoNaoForInformada()
    {
        var sut = CriaImpostoValido();
        // An id of zero counts as no measurement line.
        sut.MeasurementLineId = 0;

        var result = Assert.Throws<Exception>(() => sut.Validate());
        Assert.That(result.Message, Is.EqualTo(@"Medição é obrigatório no imposto.".i18n()));
    }

    /// <summary>
    /// Only an exact uppercase P counts as a payment category. The check is case-sensitive and must
    /// return false, not throw, for an empty or null category.
    /// </summary>
    [TestCase("P", true)]
    [TestCase("R", false)]
    [TestCase("p", false)]
    [TestCase("", false)]
    [TestCase(null, false)]
    public void IsPaymentCategory_DeveIndicarCategoriaDePagamento_QuandoCategoriaForInformada(string categoria, bool esperado)
    {
        var tax = new MeasurementLineTax { Category = categoria };

        bool result = tax.IsPaymentCategory();

        Assert.That(result, Is.EqualTo(esperado));
    }

    [Test]
    public void MeasurementLineTax_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var vigencia = new DateTime(2026, 01, 01);
        // TaxSum of 176 matches 11% of the 1600 calculation base, but every field is assigned
        // directly and nothing here computes it.
        var sut = new MeasurementLineTax
        {
            Id = 1,
            MeasurementLineId = 2,
            ContractTaxId = 3,
            WtCode = "INSS",
            WtName = "Contribuição Previdenciária",
            Rate = 11m,
            EffecDate = vigencia,
            PrctBsAmnt = 80m,
            TaxBase = 2000m,
            TaxCalcBase = 1600m,
            TaxSum = 176m,
            Category = "R"
        };

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.MeasurementLineId, Is.EqualTo(2));
            Assert.That(sut.ContractTaxId, Is.EqualTo(3));
            Assert.That(sut.WtCode, Is.EqualTo("INSS"));
            Assert.That(sut.WtName, Is.EqualTo("Contribuição Previdenciária"));
            Assert.That(sut.Rate, Is.EqualTo(11m));
            Assert.That(sut.EffecDate, Is.EqualTo(vigencia));
            Assert.That(sut.PrctBsAmnt, Is.EqualTo(80m));
            Assert.That(sut.TaxBase, Is.EqualTo(2000m));
            Assert.That(sut.TaxCalcBase, Is.EqualTo(1600m));
            Assert.That(sut.TaxSum, Is.EqualTo(176m));
            Assert.That(sut.Category, Is.EqualTo("R"));
        });
    }

    [Test]
    public void Table_DeveApontarParaTabelaDeImpostoDaLinhaDaMedicao_QuandoOMapeamentoForInspecionado()
    {
        var type = typeof(MeasurementLineTax);

        var result = (LinqToDB.Mapping.TableAttribute)Attribute.GetCustomAttribute(type, typeof(LinqToDB.Mapping.TableAttribute));

        Assert.That(result?.Name, Is.EqualTo("IV_C1_MeasurementLineTax"));
    }
}
