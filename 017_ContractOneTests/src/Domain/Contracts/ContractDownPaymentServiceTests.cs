/*
 * Tests ContractDownPaymentService as a pass-through to IContractDownPaymentRepository. One test
 * stubs the repository and expects its boolean back unchanged. The other uses an unstubbed mock
 * and checks that the contract id reaches the repository exactly once.
 */
using ContractOne.Domain.Contracts;
using Moq;
using ContractDownPaymentService = ContractOne.Domain.Contracts.ContractDownPaymentService;

namespace ContractOne.Tests.Domain.Contracts;

[TestFixture]
public class ContractDownPaymentServiceTests
{
    private Mock<IContractDownPaymentRepository> _contractDownPaymentRepositoryMock;

    [SetUp]
    public void Setup()
    {
        _contractDownPaymentRepositoryMock = new Mock<IContractDownPaymentRepository>();
    }

    /// <summary>
    /// Builds the service over the mock that Setup recreates before each test, so stubs and
    /// recorded calls never carry over between tests.
    /// </summary>
    private ContractDownPaymentService CriaSut()
        => new(_contractDownPaymentRepositoryMock.Object);

    [TestCase(true)]
    [TestCase(false)]
    public void ExistAnyPendingOrApproved_DeveRetornarOResultadoDoRepositorio_QuandoContratoForInformado(bool esperado)
    {
        _contractDownPaymentRepositoryMock
            .Setup(r => r.ExistAnyPendingOrApproved(1))
            .Returns(esperado);

        var sut = CriaSut();

        var resultado = sut.ExistAnyPendingOrApproved(1);

        Assert.That(resultado, Is.EqualTo(esperado));
    }

    [Test]
    public void ExistAnyPendingOrApproved_DeveRepassarOIdDoContrato_QuandoConsultarORepositorio()
    {
        var sut = CriaSut();

        sut.ExistAnyPendingOrApproved(42);

        _contractDownPaymentRepositoryMock.Verify(r => r.ExistAnyPendingOrApproved(42), Times.Once);
    }
}
