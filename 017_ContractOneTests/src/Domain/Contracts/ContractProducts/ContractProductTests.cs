/*
 * Pins down ContractProduct as a LinqToDB-mapped entity: values kept after assignment, the
 * defaults of a new instance, the table name and the column attributes read through reflection.
 * The mapping tests fail if an attribute is removed or a public property is added without a Column
 * attribute. Together they keep Id as the only primary key and an identity column.
 */
using System.Reflection;
using ContractOne.Domain.Contracts.ContractProducts;
using LinqToDB.Mapping;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractProducts;

[TestFixture]
public class ContractProductTests
{
    /// <summary>
    /// Expected value of the Table attribute's Name, which must change together with the mapping on
    /// ContractProduct.
    /// </summary>
    private const string NomeDaTabela = "IV_C1_ContractProduct";

    [Test]
    public void ContractProduct_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        // Given (Dado)
        DateTime dataCriacao = new(2026, 5, 15);
        ContractProduct sut = new()
        {
            Id = 1,
            ContractUndertakingId = 2,
            UndertakingId = 3,
            ContractId = 4,
            ProductUnitId = 5,
            ProductUnitCode = "UNI-001",
            CreateDate = dataCriacao
        };

        // Then (Então)
        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.ContractUndertakingId, Is.EqualTo(2));
            Assert.That(sut.UndertakingId, Is.EqualTo(3));
            Assert.That(sut.ContractId, Is.EqualTo(4));
            Assert.That(sut.ProductUnitId, Is.EqualTo(5));
            Assert.That(sut.ProductUnitCode, Is.EqualTo("UNI-001"));
            Assert.That(sut.CreateDate, Is.EqualTo(dataCriacao));
        });
    }

    /// <summary>
    /// Records the defaults of a new instance: every id starts at 0, ProductUnitCode at null and
    /// CreateDate at DateTime.MinValue.
    /// </summary>
    [Test]
    public void ContractProduct_DeveIniciarComValoresPadrao_QuandoForInstanciado()
    {
        // Given (Dado)
        ContractProduct sut = new();

        // Then (Então)
        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.Zero);
            Assert.That(sut.ContractUndertakingId, Is.Zero);
            Assert.That(sut.UndertakingId, Is.Zero);
            Assert.That(sut.ContractId, Is.Zero);
            Assert.That(sut.ProductUnitId, Is.Zero);
            Assert.That(sut.ProductUnitCode, Is.Null);
            Assert.That(sut.CreateDate, Is.EqualTo(DateTime.MinValue));
        });
    }

    /// <summary>
    /// Clearing the code must leave null readable back, not an empty string or the earlier value.
    /// </summary>
    [Test]
    public void ContractProduct_DevePermitirNulo_QuandoOCodigoDaUnidadeForLimpo()
    {
        // Given (Dado)
        ContractProduct sut = new()
        {
            ProductUnitCode = "UNI-001"
        };

        // When (Quando)
        sut.ProductUnitCode = null!;

        // Then (Então)
        Assert.That(sut.ProductUnitCode, Is.Null);
    }

    [Test]
    public void Table_DeveApontarParaTabelaDeProdutoDoContrato_QuandoOMapeamentoForInspecionado()
    {
        // Given (Dado)
        Type tipo = typeof(ContractProduct);

        // When (Quando)
        TableAttribute result = tipo.GetCustomAttribute<TableAttribute>()!;

        // Then (Então)
        Assert.Multiple(() =>
        {
            Assert.That(result, Is.Not.Null);
            Assert.That(result.Name, Is.EqualTo(NomeDaTabela));
        });
    }

    [Test]
    public void Id_DeveSerChavePrimariaIdentity_QuandoOMapeamentoForInspecionado()
    {
        // Given (Dado)
        System.Reflection.PropertyInfo propriedade = typeof(ContractProduct).GetProperty(nameof(ContractProduct.Id))!;

        // When (Quando)
        ColumnAttribute result = propriedade.GetCustomAttribute<ColumnAttribute>()!;

        // Then (Então)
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
        // Given (Dado)
        System.Reflection.PropertyInfo[] propriedades = typeof(ContractProduct).GetProperties();

        // When (Quando)
        ColumnAttribute[] result = propriedades
            .Select(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>())
            .ToArray()!;

        // Then (Então)
        Assert.That(result, Is.All.Not.Null);
    }

    /// <summary>
    /// Comparing with a one-element array rejects both a missing key and a composite one; marking
    /// ContractId as a key too would give two names and fail.
    /// </summary>
    [Test]
    public void Colunas_DevemTerApenasOIdComoChavePrimaria_QuandoTodasAsPropriedadesForemInspecionadas()
    {
        // Given (Dado)
        System.Reflection.PropertyInfo[] propriedades = typeof(ContractProduct).GetProperties();

        // When (Quando)
        string[] result = propriedades
            .Where(propriedade => propriedade.GetCustomAttribute<ColumnAttribute>()!.IsPrimaryKey)
            .Select(propriedade => propriedade.Name)
            .ToArray();

        // Then (Então)
        Assert.That(result, Is.EqualTo(new[] { nameof(ContractProduct.Id) }));
    }
}
