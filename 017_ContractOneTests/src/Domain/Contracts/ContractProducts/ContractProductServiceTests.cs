/*
 * Checks with NUnit and Moq that ContractProductService hands each call straight to its
 * repository. Reads must return the very object the mocked repository returns, and writes must
 * reach the repository exactly once with the same product. Setup builds a fresh mock before every
 * test and CriaSut wraps it, so setups and recorded calls never carry over between tests.
 */
using ContractOne.Domain.Contracts.ContractProducts;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractProducts;

[TestFixture]
public class ContractProductServiceTests
{
    /// <summary>
    /// Initialised with null! only to satisfy the compiler; Setup assigns a new mock before each
    /// test.
    /// </summary>
    private Mock<IContractProductRepository> _contractProductRepositoryMock = null!;

    [SetUp]
    public void Setup()
    {
        _contractProductRepositoryMock = new Mock<IContractProductRepository>();
    }

    /// <summary>
    /// Builds the service around the current test's mock, so any Setup or Verify on that mock
    /// applies to this service.
    /// </summary>
    private ContractProductService CriaSut()
        => new(_contractProductRepositoryMock.Object);

    [Test]
    public void Get_DeveRetornarProdutoDoRepositorio_QuandoIdForInformado()
    {
        // Given (Dado)
        ContractProduct produto = new()
        {
            Id = 4
        };

        // Only the argument 4 matches this setup, so the test fails if the service passes the
        // repository a different id.
        _contractProductRepositoryMock
            .Setup(r => r.Get(4))
            .Returns(produto);

        ContractProductService sut = CriaSut();

        // When (Quando)
        ContractProduct resultado = sut.Get(4);

        // Then (Então)
        Assert.That(resultado, Is.SameAs(produto));
    }

    [Test]
    public void GetByContractUndertakingId_DeveRetornarProdutosDoRepositorio_QuandoEmpreendimentoForInformado()
    {
        // Given (Dado)
        List<ContractProduct> produtos =
        [
            new()
            {
                Id = 1
            }
        ];

        _contractProductRepositoryMock
            .Setup(r => r.GetByContractUndertakingId(2))
            .Returns(produtos);

        ContractProductService sut = CriaSut();

        // When (Quando)
        List<ContractProduct> resultado = sut.GetByContractUndertakingId(2);

        // Then (Então)
        Assert.That(resultado, Is.SameAs(produtos));
    }

    /// <summary>
    /// Verify with Times.Once fails if Add is never called, is called twice, or is called with a
    /// different product.
    /// </summary>
    [Test]
    public void Add_DeveDelegarParaRepositorio_QuandoProdutoForInformado()
    {
        // Given (Dado)
        ContractProduct produto = new();
        ContractProductService sut = CriaSut();

        // When (Quando)
        sut.Add(produto);

        // Then (Então)
        _contractProductRepositoryMock.Verify(r => r.Add(produto), Times.Once);
    }

    [Test]
    public void Update_DeveDelegarParaRepositorio_QuandoProdutoForInformado()
    {
        // Given (Dado)
        ContractProduct produto = new();
        ContractProductService sut = CriaSut();

        // When (Quando)
        sut.Update(produto);

        // Then (Então)
        _contractProductRepositoryMock.Verify(r => r.Update(produto), Times.Once);
    }
}
