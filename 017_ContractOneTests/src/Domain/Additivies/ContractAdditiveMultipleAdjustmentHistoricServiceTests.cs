/*
 * Unit tests for a history service, each building it over a Moq repository mock and checking that
 * add, get-all, remove-all and single-remove calls reach the matching repository method. The add
 * and remove tests pass one specific instance and verify the mock received that same argument
 * exactly once, so the service is expected to forward what it is given. The get-all tests stub the
 * repository's return value and compare the service's result against it, covering both a populated
 * list and an empty one.
 */
using ContractOne.Domain.Additivies;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Additivies;

[TestFixture]
public class ContractAdditiveMultipleAdjustmentHistoricServiceTests
{
    /// <summary>
    /// Rebuilt before every test by Setup, so call counts and stubbed returns from one test never
    /// carry over into another test's verification.
    /// </summary>
    private Mock<IContractAdditiveMultipleAdjustmentHistoricRepository> _contractAdditiveMultipleAdjustmentHistoricRepositoryMock;

    [SetUp]
    public void Setup()
    {
        _contractAdditiveMultipleAdjustmentHistoricRepositoryMock = new Mock<IContractAdditiveMultipleAdjustmentHistoricRepository>();
    }

    [Test]
    public void AddContractAdditiveMultipleAdjustmentHistoric_DeveDelegarAInclusaoAoRepositorio_QuandoOHistoricoForInformado()
    {
        var historico = new ContractAdditiveMultipleAdjustmentHistoric
        {
            ContractId = 10,
            ErrorMessage = "erro",
        };

        // The service receives the mock's Object, the proxy that records each call so the later
        // Verify can inspect it.
        var sut = new ContractAdditiveMultipleAdjustmentHistoricService(
            _contractAdditiveMultipleAdjustmentHistoricRepositoryMock.Object);

        sut.AddContractAdditiveMultipleAdjustmentHistoric(historico);

        // Verify matches the argument against historico. With Times.Once, both zero calls and a
        // second call fail the test.
        _contractAdditiveMultipleAdjustmentHistoricRepositoryMock.Verify(
            c => c.AddContractAdditiveMultipleAdjustmentHistoric(historico), Times.Once);
    }

    [Test]
    public void GetAllContractAdditiveMultipleAdjustmentHistoric_DeveRetornarOsHistoricosDoRepositorio_QuandoExistiremRegistros()
    {
        var historicos = new List<ContractAdditiveMultipleAdjustmentHistoric>
        {
            new() { Id = 1, ContractId = 10 },
            new() { Id = 2, ContractId = 11 },
        };

        // The stub makes the mocked repository return this exact list. The assertion then passes
        // only if the service hands back the same elements in the same order.
        _contractAdditiveMultipleAdjustmentHistoricRepositoryMock
            .Setup(c => c.GetAllContractAdditiveMultipleAdjustmentHistoric())
            .Returns(historicos);

        var sut = new ContractAdditiveMultipleAdjustmentHistoricService(
            _contractAdditiveMultipleAdjustmentHistoricRepositoryMock.Object);

        var result = sut.GetAllContractAdditiveMultipleAdjustmentHistoric();

        Assert.That(result, Is.EqualTo(historicos));
    }

    [Test]
    public void GetAllContractAdditiveMultipleAdjustmentHistoric_DeveRetornarListaVazia_QuandoNaoExistiremRegistros()
    {
        // An empty list is stubbed rather than null, so this covers the service passing an empty
        // result through unchanged. Is.Empty does not pass for null.
        _contractAdditiveMultipleAdjustmentHistoricRepositoryMock
            .Setup(c => c.GetAllContractAdditiveMultipleAdjustmentHistoric())
            .Returns(new List<ContractAdditiveMultipleAdjustmentHistoric>());

        var sut = new ContractAdditiveMultipleAdjustmentHistoricService(
            _contractAdditiveMultipleAdjustmentHistoricRepositoryMock.Object);

        var result = sut.GetAllContractAdditiveMultipleAdjustmentHistoric();

        Assert.That(result, Is.Empty);
    }

    [Test]
    public void RemoveAllContractAdditiveMultipleAdjustmentHistoric_DeveDelegarAExclusaoTotalAoRepositorio_QuandoForChamado()
    {
        var sut = new ContractAdditiveMultipleAdjustmentHistoricService(
            _contractAdditiveMultipleAdjustmentHistoricRepositoryMock.Object);

        // Remove-all takes no argument and needs no stub. Its only observable effect here is the
        // invocation the mock records.
        sut.RemoveAllContractAdditiveMultipleAdjustmentHistoric();

        _contractAdditiveMultipleAdjustmentHistoricRepositoryMock.Verify(
            c => c.RemoveAllContractAdditiveMultipleAdjustmentHistoric(), Times.Once);
    }

    [Test]
    public void RemoveContractAdditiveMultipleAdjustmentHistoric_DeveDelegarAExclusaoAoRepositorio_QuandoOHistoricoForInformado()
    {
        var historico = new ContractAdditiveMultipleAdjustmentHistoric
        {
            ContractId = 10,
        };

        var sut = new ContractAdditiveMultipleAdjustmentHistoricService(
            _contractAdditiveMultipleAdjustmentHistoricRepositoryMock.Object);

        sut.RemoveContractAdditiveMultipleAdjustmentHistoric(historico);

        _contractAdditiveMultipleAdjustmentHistoricRepositoryMock.Verify(
            c => c.RemoveContractAdditiveMultipleAdjustmentHistoric(historico), Times.Once);
    }
}
