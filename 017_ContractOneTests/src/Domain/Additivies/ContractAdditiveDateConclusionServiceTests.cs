/*
 * Checks that ContractAdditiveDateConclusionService hands whatever it receives in
 * ContractAdditiveConclusionAdd to the repository's Add exactly once, with the repository replaced
 * by a Moq mock. Setup builds a fresh mock before each test, so Verify counts only that test's
 * calls, while the helper is created once per fixture instance. One case passes a helper-built
 * date conclusion and the other passes null, and both expect the argument to reach Add unchanged.
 */
using ContractOne.Domain.Additivies;
using ContractOne.Tests.Domain.Additivies.Helpers;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Additivies;

[TestFixture]
public class ContractAdditiveDateConclusionServiceTests
{
    private readonly AdditiveTestHelper _helper;
    /// <summary>
    /// Starts as null! only to silence the nullable warning, because Setup assigns it before every
    /// test runs.
    /// </summary>
    private Mock<IContractAdditiveDateConclusionRepository> _contractAdditiveDateConclusionRepositoryMock = null!;

    public ContractAdditiveDateConclusionServiceTests()
    {
        _helper = new AdditiveTestHelper();
    }

    [SetUp]
    public void Setup()
    {
        _contractAdditiveDateConclusionRepositoryMock =
            new Mock<IContractAdditiveDateConclusionRepository>();
    }

    [Test]
    public void
        ContractAdditiveConclusionAdd_DeveDelegarAInclusaoAoRepositorio_QuandoADataDeConclusaoForInformada()
    {
        var dataConclusao = _helper.CriaDataConclusao();

        var sut = new ContractAdditiveDateConclusionService(
            _contractAdditiveDateConclusionRepositoryMock.Object);

        sut.ContractAdditiveConclusionAdd(dataConclusao);

        // Times.Once fails the test if Add got no call or more than one call with an argument
        // equal to dataConclusao.
        _contractAdditiveDateConclusionRepositoryMock.Verify(
            c => c.Add(dataConclusao),
            Times.Once);
    }

    [Test]
    public void
        ContractAdditiveConclusionAdd_DeveDelegarAInclusaoAoRepositorio_QuandoADataDeConclusaoForNula()
    {
        var sut = new ContractAdditiveDateConclusionService(
            _contractAdditiveDateConclusionRepositoryMock.Object);

        sut.ContractAdditiveConclusionAdd(null);

        // The ! only silences the nullable warning, so the matcher still expects a null argument.
        _contractAdditiveDateConclusionRepositoryMock.Verify(
            c => c.Add(null!),
            Times.Once);
    }
}
