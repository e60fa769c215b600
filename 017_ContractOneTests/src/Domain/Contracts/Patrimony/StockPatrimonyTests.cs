/*
 * Pins down the StockPatrimony entity's shape and its LinqToDB mapping. Property values
 * round-trip, a new instance starts at zero and null, the class maps to the expected table, and Id
 * is the only identity primary key among its three properties. The mapping checks read attributes
 * by reflection, so they fail when those attributes are removed or changed, and no database is
 * needed.
 */
using System.Reflection;
using ContractOne.Domain.Contracts.Patrimony;
using LinqToDB.Mapping;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.Patrimony;

[TestFixture]
public class StockPatrimonyTests
{
    /// <summary>
    /// Expected table name from the class's TableAttribute. It must change together with the entity
    /// mapping.
    /// </summary>
    private const string NomeDaTabela = "IV_C1_StockPatrimony";

    [Test]
    public void
        StockPatrimony_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        // arrange
        const int id = 10;
        const string codigoDeposito = "DEP-01";
        const string nomeDeposito = "Depósito de Patrimônio";
        var sut = new StockPatrimony
        {
            Id = id,
            WhsCode = codigoDeposito,
            WhsName = nomeDeposito
        };

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(id));
            Assert.That(sut.WhsCode, Is.EqualTo(codigoDeposito));
            Assert.That(sut.WhsName, Is.EqualTo(nomeDeposito));
        });
    }

    [Test]
    public void StockPatrimony_DeveIniciarComValoresPadrao_QuandoForInstanciado()
    {
        // arrange
        var sut = new StockPatrimony();

        // assert
        Assert.Multiple(() =>
        {
            // Requires that construction assigns no values: Id stays 0 and both text properties
            // stay null.
            Assert.That(sut.Id, Is.Zero);
            Assert.That(sut.WhsCode, Is.Null);
            Assert.That(sut.WhsName, Is.Null);
        });
    }

    [Test]
    public void
        StockPatrimony_DevePermitirNulo_QuandoAsPropriedadesDeTextoForemLimpas()
    {
        // arrange
        var sut = new StockPatrimony
        {
            WhsCode = "DEP-01",
            WhsName = "Depósito de Patrimônio"
        };

        // act
        sut.WhsCode = null;
        sut.WhsName = null;

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.WhsCode, Is.Null);
            Assert.That(sut.WhsName, Is.Null);
        });
    }

    [Test]
    public void
        Table_DeveApontarParaTabelaDePatrimonio_QuandoOMapeamentoForInspecionado()
    {
        // arrange
        var tipo = typeof(StockPatrimony);

        // act
        var result = tipo.GetCustomAttribute<TableAttribute>();

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(result, Is.Not.Null);
            Assert.That(result.Name, Is.EqualTo(NomeDaTabela));
        });
    }

    [Test]
    public void Id_DeveSerChavePrimariaIdentity_QuandoOMapeamentoForInspecionado()
    {
        // arrange
        var propriedade = typeof(StockPatrimony).GetProperty(nameof(StockPatrimony.Id))!;

        // act
        var result = propriedade.GetCustomAttribute<ColumnAttribute>();

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(result, Is.Not.Null);
            Assert.That(result.IsPrimaryKey, Is.True);
            Assert.That(result.IsIdentity, Is.True);
        });
    }

    [TestCase(nameof(StockPatrimony.WhsCode))]
    [TestCase(nameof(StockPatrimony.WhsName))]
    public void
        Colunas_NaoDevemSerChavePrimaria_QuandoOMapeamentoForInspecionado(
            string nomeDaPropriedade)
    {
        // arrange
        var propriedade = typeof(StockPatrimony).GetProperty(nomeDaPropriedade)!;

        // act
        var result = propriedade.GetCustomAttribute<ColumnAttribute>();

        // assert
        Assert.Multiple(() =>
        {
            // Both text columns must be mapped, but neither may be a key or an identity, which
            // leaves Id as the only generated key among these properties.
            Assert.That(result, Is.Not.Null);
            Assert.That(result.IsPrimaryKey, Is.False);
            Assert.That(result.IsIdentity, Is.False);
        });
    }
}
