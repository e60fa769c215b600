/*
 * Tests ContractUndertaking in two groups. The first covers plain object behaviour: default
 * values, assigned values, a products list that starts empty, and replacing that list. The second
 * reads the LinqToDB mapping through reflection. It checks the table name, checks that Id is an
 * identity primary key, and checks that ContractProducts carries no Column attribute and that Id
 * is the only property marked as a primary key. TableAttribute is aliased to the LinqToDB type, so
 * reflection looks up that mapping attribute. The table name is kept in one constant for the
 * mapping test.
 */
using ContractOne.Domain.Contracts.ContractProducts;
using LinqToDB.Mapping;
using System.Reflection;
using TableAttribute = LinqToDB.Mapping.TableAttribute;

namespace ContractOne.Tests.Domain.Contracts.ContractProducts;

[TestFixture]
public class ContractUndertakingTests
{
    #region Mapeamento

    /// <summary>
    /// Expected table name; a rename in the entity mapping needs the same change here.
    /// </summary>
    private const string NomeDaTabela = "IV_C1_ContractUndertaking";

    #endregion

    #region Backing fields

    [Test]
    public void ContractUndertaking_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        // A fractional percentage checks that DistributionPrct keeps the decimal digits exactly as
        // assigned.
        const decimal percentual = 37.5m;

        var sut = new ContractUndertaking
        {
            Id = 1,
            ContractId = 2,
            UndertakingId = 3,
            UndertakingCode = "EMP-001",
            DistributionPrct = percentual
        };

        // Assert.Multiple records every failing property before the test fails, instead of
        // stopping at the first.
        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.ContractId, Is.EqualTo(2));
            Assert.That(sut.UndertakingId, Is.EqualTo(3));
            Assert.That(sut.UndertakingCode, Is.EqualTo("EMP-001"));
            Assert.That(sut.DistributionPrct, Is.EqualTo(percentual));
        });
    }

    [Test]
    public void ContractUndertaking_DeveIniciarComValoresPadrao_QuandoForInstanciado()
    {
        var sut = new ContractUndertaking();

        // Numericos = 0, string = null
        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.Zero);
            Assert.That(sut.ContractId, Is.Zero);
            Assert.That(sut.UndertakingId, Is.Zero);
            Assert.That(sut.UndertakingCode, Is.Null);
            Assert.That(sut.DistributionPrct, Is.Zero);
        });
    }

    [Test]
    public void Construtor_DeveIniciarAListaDeProdutosVazia_QuandoForInstanciado()
    {
        var sut = new ContractUndertaking();

        // Garante que o .Add nunca estoure NullReferenceException
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractProducts, Is.Not.Null);
            Assert.That(sut.ContractProducts, Is.Empty);
        });
    }

    [Test]
    public void ContractProducts_DeveManterOsProdutosAdicionados_QuandoProdutosForemIncluidos()
    {
        var sut = new ContractUndertaking();
        var produto = new ContractProduct { Id = 10, ProductUnitCode = "UNI-001" };

        // Adding through the getter's list checks that the constructor-created collection is the
        // one the property exposes.
        sut.ContractProducts.Add(produto);

        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractProducts, Has.Count.EqualTo(1));
            // Is.SameAs checks reference identity, so the list must hold the added instance
            // itself, not an equal copy.
            Assert.That(sut.ContractProducts[0], Is.SameAs(produto));
        });
    }

    [Test]
    public void ContractProducts_DeveSubstituirAColecao_QuandoUmaNovaListaForAtribuida()
    {
        var sut = new ContractUndertaking();
        var produtos = new List<ContractProduct>
        {
            new() { Id = 1 },
            new() { Id = 2 }
        };

        sut.ContractProducts = produtos;

        // Reference identity shows the getter returns the assigned list object, so later changes
        // to that list show through the property.
        Assert.That(sut.ContractProducts, Is.SameAs(produtos));
    }

    [Test]
    public void ContractUndertaking_DevePermitirNulo_QuandoOCodigoDoEmpreendimentoForLimpo()
    {
        var sut = new ContractUndertaking { UndertakingCode = "EMP-001" };

        // Setting null after a value shows the code property accepts being cleared.
        sut.UndertakingCode = null;

        Assert.That(sut.UndertakingCode, Is.Null);
    }

    #endregion

    #region Mapeamento

    [Test]
    public void Table_DeveApontarParaTabelaDeEmpreendimentoDoContrato_QuandoOMapeamentoForInspecionado()
    {
        var tipo = typeof(ContractUndertaking);

        // GetCustomAttribute returns null when the attribute is absent, which the first assertion
        // reports before Name is read.
        var result = tipo.GetCustomAttribute<TableAttribute>();

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.Not.Null);
            // ReSharper disable once PossibleNullReferenceException
            Assert.That(result.Name, Is.EqualTo(NomeDaTabela));
        });
    }

    [Test]
    public void Id_DeveSerChavePrimariaIdentity_QuandoOMapeamentoForInspecionado()
    {
        // nameof keeps the lookup tied to the real property, so a rename breaks compilation
        // instead of silently returning null.
        var propriedade = typeof(ContractUndertaking)
                          .GetProperty(nameof(ContractUndertaking.Id));

        var result = propriedade.GetCustomAttribute<ColumnAttribute>();

        Assert.Multiple(() =>
        {
            Assert.That(result, Is.Not.Null);
            // ReSharper disable once PossibleNullReferenceException
            Assert.That(result.IsPrimaryKey, Is.True);
            // Both flags are needed: the key could be declared without identity generation, and
            // this assertion catches that.
            Assert.That(result.IsIdentity, Is.True);
        });
    }

    [Test]
    public void ContractProducts_NaoDeveSerMapeadaComoColuna_QuandoOMapeamentoForInspecionado()
    {
        var propriedade = typeof(ContractUndertaking)
                          .GetProperty(nameof(ContractUndertaking.ContractProducts));

        var result = propriedade.GetCustomAttribute<ColumnAttribute>();

        // No Column attribute means the navigation list is not declared as a column of the table.
        Assert.That(result, Is.Null);
    }

    [Test]
    public void Colunas_DevemTerApenasOIdComoChavePrimaria_QuandoTodasAsPropriedadesForemInspecionadas()
    {
        var propriedades = typeof(ContractUndertaking).GetProperties();

        // Properties without a Column attribute give null, and "?? false" counts them as non-keys.
        // For example, Id with IsPrimaryKey true yields ["Id"], while ContractProducts, which has
        // no attribute, drops out.
        var result = propriedades
                     .Where(propriedade =>
                                propriedade
                                    .GetCustomAttribute<ColumnAttribute>()
                                    ?.IsPrimaryKey ?? false)
                     .Select(propriedade => propriedade.Name)
                     .ToArray();

        // Exact array equality fails on a second key property as well as on none, so Id must be
        // the single key.
        Assert.That(result, Is.EqualTo(new[] { nameof(ContractUndertaking.Id) }));
    }

    #endregion
}
