/*
 * Checks with NUnit and Moq that ContractUndertakingService forwards reads and writes to
 * IContractUndertakingRepository. The service takes a repository and two other services, but these
 * tests configure and verify only the repository mock; the other two are passed in unconfigured.
 * Read methods must return the repository's exact instance, and Add and Update must reach the
 * repository once with the same object.
 */
using ContractOne.Domain.Contracts.ContractProducts;
using ContractOne.Domain.Undertakings.Products.UndertakingProducts;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractProducts;

[TestFixture]
public class ContractUndertakingServiceTests
{
    private Mock<IContractUndertakingRepository> _contractUndertakingRepositoryMock = null!;
    /// <summary>
    /// These two mocks only fill constructor arguments; no test here sets them up or verifies calls
    /// on them.
    /// </summary>
    private Mock<IContractProductService> _contractProductServiceMock = null!;
    private Mock<IUndertakingProductService> _undertakingProductServiceMock = null!;

    [SetUp]
    public void Setup()
    {
        _contractUndertakingRepositoryMock = new Mock<IContractUndertakingRepository>();
        _contractProductServiceMock = new Mock<IContractProductService>();
        _undertakingProductServiceMock = new Mock<IUndertakingProductService>();
    }

    /// <summary>
    /// Passes the mocks in the order the constructor takes them, using the fresh instances that
    /// Setup created for the current test.
    /// </summary>
    private ContractUndertakingService CriaSut()
        => new(
            _contractUndertakingRepositoryMock.Object,
            _contractProductServiceMock.Object,
            _undertakingProductServiceMock.Object);

    [Test]
    public void Get_DeveRetornarEmpreendimentoDoRepositorio_QuandoIdForInformado()
    {
        // Given (Dado)
        ContractUndertaking empreendimento = new()
        {
            Id = 3
        };

        // Only id 3 matches this setup, so a service that passed a different id to the repository
        // would not get empreendimento back and the test would fail.
        _contractUndertakingRepositoryMock
            .Setup(r => r.Get(3))
            .Returns(empreendimento);

        ContractUndertakingService sut = CriaSut();

        // When (Quando)
        ContractUndertaking resultado = sut.Get(3);

        // Then (Então)
        Assert.That(resultado, Is.SameAs(empreendimento));
    }

    [Test]
    public void GetByContractId_DeveRetornarEmpreendimentosDoRepositorio_QuandoContratoForInformado()
    {
        // Given (Dado)
        List<ContractUndertaking> empreendimentos =
        [
            new()
            {
                Id = 1
            }
        ];

        _contractUndertakingRepositoryMock
            .Setup(r => r.GetByContractId(1))
            .Returns(empreendimentos);

        ContractUndertakingService sut = CriaSut();

        // When (Quando)
        List<ContractUndertaking> resultado = sut.GetByContractId(1);

        // Then (Então)
        Assert.That(resultado, Is.SameAs(empreendimentos));
    }

    [Test]
    public void GetContractUndertakingIdsByContractId_DeveRetornarIdsDoRepositorio_QuandoContratoForInformado()
    {
        // Given (Dado)
        List<int> ids =
        [
            1,
            2
        ];

        // Is.SameAs requires the very list object, so a service that copied or filtered the ids
        // into a new list would fail even with equal content.
        _contractUndertakingRepositoryMock
            .Setup(r => r.GetContractUndertakingIdsByContractId(1))
            .Returns(ids);

        ContractUndertakingService sut = CriaSut();

        // When (Quando)
        List<int> resultado = sut.GetContractUndertakingIdsByContractId(1);

        // Then (Então)
        Assert.That(resultado, Is.SameAs(ids));
    }

    /// <summary>
    /// Verify needs exactly one Add call matching empreendimento; no setup is needed because the
    /// mock accepts any call.
    /// </summary>
    [Test]
    public void Add_DeveDelegarParaRepositorio_QuandoEmpreendimentoForInformado()
    {
        // Given (Dado)
        ContractUndertaking empreendimento = new();
        ContractUndertakingService sut = CriaSut();

        // When (Quando)
        sut.Add(empreendimento);

        // Then (Então)
        _contractUndertakingRepositoryMock.Verify(r => r.Add(empreendimento), Times.Once);
    }

    /// <summary>
    /// Same check as Add, applied to Update, so the two write paths cannot be swapped without
    /// failing a test.
    /// </summary>
    [Test]
    public void Update_DeveDelegarParaRepositorio_QuandoEmpreendimentoForInformado()
    {
        // Given (Dado)
        ContractUndertaking empreendimento = new();
        ContractUndertakingService sut = CriaSut();

        // When (Quando)
        sut.Update(empreendimento);

        // Then (Então)
        _contractUndertakingRepositoryMock.Verify(r => r.Update(empreendimento), Times.Once);
    }
}
