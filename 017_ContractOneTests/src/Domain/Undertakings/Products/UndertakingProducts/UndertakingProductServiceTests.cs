/*
 * Unit tests for UndertakingProductService, run against a Moq mock of its repository, check four
 * things: Get returns the repository's own object, Add and Update hand the product to the
 * repository exactly once, and SetAvailable loads each id, sets the status to Available and saves
 * it through Update. Setup builds a fresh mock before every test, and CriaSut wraps that mock's
 * Object. Each test therefore arranges its own Get results, and verifications never count calls
 * made by another test.
 */
using ContractOne.Domain.Undertakings.Products.UndertakingProducts;
using Moq;

namespace ContractOne.Tests.Domain.Undertakings.Products.UndertakingProducts;

[TestFixture]
public class UndertakingProductServiceTests
{
    /// <summary>
    /// Assigned in Setup before every test; the null-forgiving initializer only silences the
    /// nullable warning until then.
    /// </summary>
    private Mock<IUndertakingProductRepository> _undertakingProductRepositoryMock = null!;

    [SetUp]
    public void Setup()
    {
        _undertakingProductRepositoryMock = new Mock<IUndertakingProductRepository>();
    }

    private UndertakingProductService CriaSut()
        => new(_undertakingProductRepositoryMock.Object);

    /// <summary>
    /// Only the starting status varies, so each test controls where SetAvailable begins.
    /// </summary>
    private static UndertakingProduct CriaProduto(UndertakingProductStatusEnum status)
        => new()
        {
            Code = "COD001",
            Name = "Produto valido",
            StatusEnum = status,
        };

    [Test]
    public void Get_DeveRetornarProdutoDoRepositorio_QuandoChamado()
    {
        var produto = CriaProduto(UndertakingProductStatusEnum.Available);
        // Only Get(1) is configured; a default loose mock returns null for any other id.
        _undertakingProductRepositoryMock
            .Setup(r => r.Get(1))
            .Returns(produto);

        var sut = CriaSut();

        var result = sut.Get(1);

        // SameAs checks reference identity, so returning a copy, even an equal one, would fail.
        Assert.That(result, Is.SameAs(produto));
    }

    [Test]
    public void Add_DeveDelegarAoRepositorio_QuandoChamado()
    {
        var produto = CriaProduto(UndertakingProductStatusEnum.Available);
        var sut = CriaSut();

        sut.Add(produto);

        // Times.Once fails if Add is never called with this product or is called more than once.
        _undertakingProductRepositoryMock.Verify(r => r.Add(produto), Times.Once);
    }

    [Test]
    public void Update_DeveDelegarAoRepositorio_QuandoChamado()
    {
        var produto = CriaProduto(UndertakingProductStatusEnum.Available);
        var sut = CriaSut();

        sut.Update(produto);

        _undertakingProductRepositoryMock.Verify(r => r.Update(produto), Times.Once);
    }

    [Test]
    public void SetAvailable_DeveAtualizarStatusParaDisponivel_QuandoProdutoNaoEstiverDisponivel()
    {
        // Starts from Blocked so the assertion can only pass if SetAvailable changed the status.
        var produto = CriaProduto(UndertakingProductStatusEnum.Blocked);
        _undertakingProductRepositoryMock
            .Setup(r => r.Get(1))
            .Returns(produto);

        var sut = CriaSut();

        sut.SetAvailable(1);

        Assert.That(produto.StatusEnum, Is.EqualTo(UndertakingProductStatusEnum.Available));
    }

    [Test]
    public void SetAvailable_DevePersistirProduto_QuandoProdutoNaoEstiverDisponivel()
    {
        // Unavailable is a second non-available state, so the save is not tied to one starting
        // status.
        var produto = CriaProduto(UndertakingProductStatusEnum.Unavailable);
        _undertakingProductRepositoryMock
            .Setup(r => r.Get(1))
            .Returns(produto);

        var sut = CriaSut();

        sut.SetAvailable(1);

        _undertakingProductRepositoryMock.Verify(r => r.Update(produto), Times.Once);
    }

    [Test]
    public void SetAvailable_DeveAtualizarTodosOsProdutos_QuandoReceberMultiplosIds()
    {
        var produto1 = CriaProduto(UndertakingProductStatusEnum.Blocked);
        var produto2 = CriaProduto(UndertakingProductStatusEnum.Unavailable);

        _undertakingProductRepositoryMock
            .Setup(r => r.Get(1))
            .Returns(produto1);
        _undertakingProductRepositoryMock
            .Setup(r => r.Get(2))
            .Returns(produto2);

        var sut = CriaSut();

        // Uses the overload taking a collection of ids, unlike the single-id calls above.
        sut.SetAvailable([1, 2]);

        Assert.Multiple(() =>
        {
            // Each product is verified on its own, so a failure points to the id that was skipped.
            _undertakingProductRepositoryMock.Verify(r => r.Update(produto1), Times.Once);
            _undertakingProductRepositoryMock.Verify(r => r.Update(produto2), Times.Once);
        });
    }
}
