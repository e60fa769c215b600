/*
 * NUnit tests for ContractGuaranteePaymentLine that check two things: its properties keep what is
 * set on them, and its LinqToDB mapping attributes, read through reflection, describe the expected
 * table and key. A helper builds a filled-in line, and each test creates its own instance, so no
 * test shares a mutable object with another. The mapping tests are ordered in meaning, not in
 * execution: the primary-key test relies on every property having a Column attribute, which is
 * what the all-columns test asserts.
 */
using ContractOne.Domain.Contracts.ContractGuaranteePayments;
using LinqToDB.Mapping;
using System.Reflection;

namespace ContractOne.Tests.Domain.Contracts.ContractGuaranteePayments;

[TestFixture]
public class ContractGuaranteePaymentLineTests
{
    /// <summary>
    /// Expected value of the Table attribute's Name, compared exactly, including case.
    /// </summary>
    private const string NomeDaTabela = "IV_C1_ContractGuaranteePaymentLine";

    /// <summary>
    /// Returns a new instance on each call, with every property filled, so the round-trip and
    /// null-clearing tests start from known non-default values.
    /// </summary>
    private static ContractGuaranteePaymentLine CriaLinhaDePagamentoDeGarantia()
    {
        return new ContractGuaranteePaymentLine
        {
            Id = 1,
            ContractGuaranteePaymentId = 2,
            AbsEntry = 3,
            WtCode = "IRRF",
            WtName = "Imposto de Renda",
            WTAmnt = 150m,
            Account = "1.1.1",
            Origin = 1
        };
    }

    [Test]
    public void ContractGuaranteePaymentLine_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        ContractGuaranteePaymentLine sut = CriaLinhaDePagamentoDeGarantia();

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.ContractGuaranteePaymentId, Is.EqualTo(2));
            Assert.That(sut.AbsEntry, Is.EqualTo(3));
            Assert.That(sut.WtCode, Is.EqualTo("IRRF"));
            Assert.That(sut.WtName, Is.EqualTo("Imposto de Renda"));
            Assert.That(sut.WTAmnt, Is.EqualTo(150m));
            Assert.That(sut.Account, Is.EqualTo("1.1.1"));
            Assert.That(sut.Origin, Is.EqualTo(1));
        });
    }

    [Test]
    public void ContractGuaranteePaymentLine_DeveIniciarComValoresPadrao_QuandoForInstanciado()
    {
        // No initializer is used, so each numeric property must read zero and each string property
        // null; giving any property a default value would fail this test.
        ContractGuaranteePaymentLine sut = new();

        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.Zero);
            Assert.That(sut.ContractGuaranteePaymentId, Is.Zero);
            Assert.That(sut.AbsEntry, Is.Zero);
            Assert.That(sut.WtCode, Is.Null);
            Assert.That(sut.WtName, Is.Null);
            Assert.That(sut.WTAmnt, Is.Zero);
            Assert.That(sut.Account, Is.Null);
            Assert.That(sut.Origin, Is.Zero);
        });
    }

    [Test]
    public void ContractGuaranteePaymentLine_DevePermitirNulo_QuandoAsPropriedadesDeTextoForemLimpas()
    {
        ContractGuaranteePaymentLine sut = CriaLinhaDePagamentoDeGarantia();

        // The values start non-null, so reading null afterwards shows that each setter stores the
        // null and does not keep the old text.
        sut.WtCode = null;
        sut.WtName = null;
        sut.Account = null;

        Assert.Multiple(() =>
        {
            Assert.That(sut.WtCode, Is.Null);
            Assert.That(sut.WtName, Is.Null);
            Assert.That(sut.Account, Is.Null);
        });
    }

    [Test]
    public void Table_DeveApontarParaTabelaDeLinhaDePagamentoDeGarantia_QuandoOMapeamentoForInspecionado()
    {
        Type typeInfo = typeof(ContractGuaranteePaymentLine);

        TableAttribute? result = typeInfo.GetCustomAttribute<TableAttribute>();

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.Not.Null);
            Assert.That(result.Name, Is.EqualTo(NomeDaTabela));
        });
    }

    [Test]
    public void Id_DeveSerChavePrimariaIdentity_QuandoOMapeamentoForInspecionado()
    {
        Type typeInfo = typeof(ContractGuaranteePaymentLine);
        // The null-forgiving operator assumes a public Id property exists; GetProperty returns
        // null otherwise.
        PropertyInfo idProperty = typeInfo.GetProperty(nameof(ContractGuaranteePaymentLine.Id))!;

        ColumnAttribute? result = idProperty.GetCustomAttribute<ColumnAttribute>();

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
        Type typeInfo = typeof(ContractGuaranteePaymentLine);
        // GetProperties with no arguments returns every public property, inherited ones included,
        // so adding a public property without a Column attribute fails the next assertion.
        PropertyInfo[] propriedades = typeInfo.GetProperties();

        ColumnAttribute?[] result = propriedades
            .Select(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>())
            .ToArray();

        Assert.That(result, Is.All.Not.Null);
    }

    [Test]
    public void Colunas_DevemTerApenasOIdComoChavePrimaria_QuandoTodasAsPropriedadesForemInspecionadas()
    {
        Type typeInfo = typeof(ContractGuaranteePaymentLine);
        PropertyInfo[] propriedades = typeInfo.GetProperties();

        string[] result = propriedades
            .Where(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>()!.IsPrimaryKey)
            .Select(propriedade => propriedade.Name)
            .ToArray();

        // Array equality compares element by element, so the result must be exactly one name, Id;
        // a second key column, as in a composite key, fails the test.
        Assert.That(result, Is.EqualTo(new[] { nameof(ContractGuaranteePaymentLine.Id) }));
    }
}
