/*
 * Exercises the ContractTax entity on two fronts: the tax arithmetic of GetTaxSum and
 * RefreshTaxSum, and its LinqToDB mapping, read back through reflection. Calculation tests start
 * from CriaImposto, whose fixed base, percentage and rate make the expected results easy to trace.
 * Mapping tests inspect the Table attribute on the type and the Column attributes on its public
 * properties.
 */
using ContractOne.Domain.Contracts.ContractTaxes;
using LinqToDB.Mapping;
using NUnit.Framework;
using System.Reflection;

namespace ContractOne.Tests.Domain.Contracts.ContractTaxes;

[TestFixture]
public class ContractTaxTests
{
    /// <summary>
    /// Expected name in the Table attribute, used only by the table mapping test.
    /// </summary>
    private const string NomeDaTabela = "IV_C1_ContractTax";

    /// <summary>
    /// Builds a tax with base 1000, base percentage 100 and rate 10, so RefreshTaxSum has 1000 ×
    /// 100% × 10% = 100 to compute. The effective date defaults to today when none is given.
    /// </summary>
    private static ContractTax CriaImposto(DateTime? vigencia = null) =>
        new()
        {
            Id = 1,
            ContractId = 1,
            WtCode = "IRRF",
            WtName = "Imposto de Renda",
            EffecDate = vigencia ?? DateTime.Today,
            TaxBase = 1000m,
            PrctBsAmnt = 100m,
            Rate = 10m
        };

    [Test]
    public void GetTaxSum_DeveCalcularOValorDoImposto_QuandoVigenciaJaEstiverAtiva()
    {
        var imposto = CriaImposto();

        // The expected 100 matches 1000 × (100 / 100) × (10 / 100): the full base is taxed at 10
        // percent.
        var resultado = imposto.GetTaxSum(DateTime.Today, 1000m, 100m, 10m);

        Assert.That(resultado, Is.EqualTo(100m));
    }

    [Test]
    public void GetTaxSum_DeveAplicarOPercentualDeBase_QuandoBaseForReduzida()
    {
        var imposto = CriaImposto();

        // Halving the base percentage halves the result: 1000 × 50% × 10% = 50.
        var resultado = imposto.GetTaxSum(DateTime.Today, 1000m, 50m, 10m);

        Assert.That(resultado, Is.EqualTo(50m));
    }

    [Test]
    public void GetTaxSum_DeveRetornarZero_QuandoVigenciaForFutura()
    {
        var imposto = CriaImposto();

        // Only the date argument differs from the first test; passing tomorrow must give zero even
        // with base, percentage and rate unchanged.
        var resultado = imposto.GetTaxSum(DateTime.Today.AddDays(1), 1000m, 100m, 10m);

        Assert.That(resultado, Is.EqualTo(decimal.Zero));
    }

    [Test]
    public void RefreshTaxSum_DeveAtualizarOValorDoImposto_QuandoVigenciaJaEstiverAtiva()
    {
        // RefreshTaxSum takes no arguments, so it works from the entity's own fields; an effective
        // date ten days back gives the expected 100.
        var imposto = CriaImposto(DateTime.Today.AddDays(-10));

        imposto.RefreshTaxSum();

        Assert.That(imposto.TaxSum, Is.EqualTo(100m));
    }

    [Test]
    public void RefreshTaxSum_DeveZerarOValorDoImposto_QuandoVigenciaForFutura()
    {
        var imposto = CriaImposto(DateTime.Today.AddDays(10));
        // A nonzero preset proves RefreshTaxSum overwrites TaxSum with zero instead of merely
        // leaving an untouched default.
        imposto.TaxSum = 999m;

        imposto.RefreshTaxSum();

        Assert.That(imposto.TaxSum, Is.EqualTo(decimal.Zero));
    }

    [Test]
    public void GetTaxSum_DeveRetornarZero_QuandoAliquotaForZero()
    {
        var imposto = CriaImposto();

        // A zero rate, like the zero base in the next test, makes the product zero whatever the
        // other factors are.
        var resultado = imposto.GetTaxSum(DateTime.Today, 1000m, 100m, decimal.Zero);

        Assert.That(resultado, Is.EqualTo(decimal.Zero));
    }

    [Test]
    public void GetTaxSum_DeveRetornarZero_QuandoBaseDeCalculoForZero()
    {
        var imposto = CriaImposto();

        var resultado = imposto.GetTaxSum(DateTime.Today, decimal.Zero, 100m, 10m);

        Assert.That(resultado, Is.EqualTo(decimal.Zero));
    }

    [Test]
    public void ContractTax_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        var vigencia = new DateTime(2026, 3, 31);

        var sut = new ContractTax
        {
            Id = 1,
            ContractId = 2,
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
            Assert.That(sut.ContractId, Is.EqualTo(2));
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
    public void ContractTax_DeveIniciarComValoresPadrao_QuandoForInstanciado()
    {
        // Expected values are the C# defaults: zero for the numbers, null for the strings and
        // DateTime.MinValue for the date.
        var sut = new ContractTax();

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.Zero);
            Assert.That(sut.ContractId, Is.Zero);
            Assert.That(sut.WtCode, Is.Null);
            Assert.That(sut.WtName, Is.Null);
            Assert.That(sut.Rate, Is.Zero);
            Assert.That(sut.EffecDate, Is.EqualTo(DateTime.MinValue));
            Assert.That(sut.PrctBsAmnt, Is.Zero);
            Assert.That(sut.TaxBase, Is.Zero);
            Assert.That(sut.TaxCalcBase, Is.Zero);
            Assert.That(sut.TaxSum, Is.Zero);
            Assert.That(sut.Category, Is.Null);
        });
    }

    [Test]
    public void ContractTax_DevePermitirNulo_QuandoAsPropriedadesDeTextoForemLimpas()
    {
        var sut = new ContractTax
        {
            WtCode = "IRRF",
            WtName = "Imposto de Renda",
            Category = "R"
        };

        // Clearing after assignment checks that the text properties accept null, not just that
        // they start as null.
        sut.WtCode = null;
        sut.WtName = null;
        sut.Category = null;

        Assert.Multiple(() =>
        {
            Assert.That(sut.WtCode, Is.Null);
            Assert.That(sut.WtName, Is.Null);
            Assert.That(sut.Category, Is.Null);
        });
    }

    [Test]
    public void Table_DeveApontarParaTabelaDeImpostoDoContrato_QuandoOMapeamentoForInspecionado()
    {
        var tipo = typeof(ContractTax);

        // GetCustomAttribute returns null when the attribute is absent, which the first assertion
        // reports.
        var result = tipo.GetCustomAttribute<TableAttribute>();

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.Not.Null);
            Assert.That(result.Name, Is.EqualTo(NomeDaTabela));
        });
    }

    [Test]
    public void Id_DeveSerChavePrimariaIdentity_QuandoOMapeamentoForInspecionado()
    {
        var propriedade = typeof(ContractTax).GetProperty(nameof(ContractTax.Id));

        var result = propriedade?.GetCustomAttribute<ColumnAttribute>();

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.Not.Null);
            Assert.That(result.IsPrimaryKey, Is.True);
            Assert.That(result.IsIdentity, Is.True);
        });
    }

    [Test]
    public void Colunas_DevemEstarMapeadas_QuandoTodasAsPropriedadesForemInspecionadas()
    {
        // GetProperties returns only public properties, so every public property must carry a
        // Column attribute for this to pass.
        var propriedades = typeof(ContractTax).GetProperties();

        var result = propriedades
            .Select(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>())
            .ToArray();

        Assert.That(result, Is.All.Not.Null);
    }

    [Test]
    public void Colunas_DevemTerApenasOIdComoChavePrimaria_QuandoTodasAsPropriedadesForemInspecionadas()
    {
        var propriedades = typeof(ContractTax).GetProperties();

        var result = propriedades
            .Where(propriedade => (propriedade.GetCustomAttribute<ColumnAttribute>())!.IsPrimaryKey)
            .Select(propriedade => propriedade.Name)
            .ToArray();

        // Array equality compares element by element, so this passes only when Id is the single
        // primary key.
        Assert.That(result, Is.EqualTo(new[] { nameof(ContractTax.Id) }));
    }
}
