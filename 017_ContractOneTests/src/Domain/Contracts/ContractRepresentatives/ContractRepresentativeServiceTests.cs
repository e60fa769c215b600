/*
 * Checks that ContractRepresentativeService.GetByContractId hands back whatever its repository
 * returns for a contract id. Setup builds a fresh repository mock before each test and injects it
 * into the service. Each test programs the mock for the same id, calls the service and inspects
 * the result, covering both a found representative and a null when none exists.
 */
using ContractOne.Domain.Contracts.ContractRepresentatives;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractRepresentatives;

[TestFixture]
public class ContractRepresentativeServiceTests
{
    /// <summary>
    /// Both the mock setup and the service call use this id; if they differed, the loose Moq setup
    /// would not match and the mock would return its default null.
    /// </summary>
    private const int ContratoId = 10;

    private Mock<IContractRepresentativeRepository> _repositoryMock = null!;
    private ContractRepresentativeService _sut = null!;

    [SetUp]
    public void Setup()
    {
        _repositoryMock = new Mock<IContractRepresentativeRepository>();
        _sut = new ContractRepresentativeService(_repositoryMock.Object);
    }

    [Test]
    public void GetByContractId_DeveRetornarRepresentante_QuandoContratoPossuirRepresentante()
    {
        var representante = new ContractRepresentative
        {
            Id = 1,
            ContractId = ContratoId,
            CardCode = "F0002",
            CardName = "Representante",
            Main = true
        };
        _repositoryMock
            .Setup(r => r.GetByContractId(ContratoId))
            .Returns(representante);

        var result = _sut.GetByContractId(ContratoId);

        // SameAs proves the service returns the repository's own instance, and the field checks
        // then pin each value it carries.
        Assert.That(result, Is.SameAs(representante));
        Assert.That(result.Id, Is.EqualTo(1));
        Assert.That(result.ContractId, Is.EqualTo(ContratoId));
        Assert.That(result.CardCode, Is.EqualTo("F0002"));
        Assert.That(result.CardName, Is.EqualTo("Representante"));
        Assert.That(result.Main, Is.True);
    }

    [Test]
    public void GetByContractId_DeveRetornarNulo_QuandoContratoNaoPossuirRepresentante()
    {
        // The cast gives Returns a typed null, so the mock is set up for the method's
        // ContractRepresentative return type.
        _repositoryMock
            .Setup(r => r.GetByContractId(ContratoId))
            .Returns((ContractRepresentative?)null);

        var result = _sut.GetByContractId(ContratoId);

        Assert.That(result, Is.Null);
    }
}
