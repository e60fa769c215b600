/*
 * Unit tests for ApprovalRequestSboService.CancelByDraft, run against a mocked repository and a
 * mocked company. One test checks that a pending request found for a draft is cancelled by the
 * request's own code. The other checks that a missing request raises an exception naming the
 * draft.
 */
using ContractOne.Domain.Billings;
using ContractOne.Domain.Sbo.ApprovalRequests;
using ContractOne.Domain.Sbo.ApprovalRequests.Exceptions;
using Moq;
using NUnit.Framework;
using SAPbobsCOM;

namespace ContractOne.Tests.Domain.Sbo.ApprovalRequests;

[TestFixture]
public class ApprovalRequestSboServiceTests
{
    private Mock<IApprovalRequestSboRepository> _repositoryMock;
    private Mock<ICompany> _companyMock;

    [SetUp]
    public void Setup()
    {
        _repositoryMock = new Mock<IApprovalRequestSboRepository>();
        _companyMock = new Mock<ICompany>();
    }

    private ApprovalRequestSboService CriaSut() =>
        new ApprovalRequestSboService(_repositoryMock.Object);

    /// <summary>
    /// Makes GetByDraft return request code 42 only for draft 777 of the order type, so the tests
    /// can tell the draft number apart from the request code.
    /// </summary>
    private void ConfiguraPedidoDeAprovacao(string? status, string? procesStat)
    {
        _repositoryMock.Setup(r => r.GetByDraft(777, BoObjectTypes.oOrders))
            .Returns(new ApprovalRequestSbo
            {
                WddCode = 42,
                Status = status,
                ProcesStat = procesStat
            });
    }

    [Test]
    public void CancelByDraft_DeveCancelarPedidoDeAprovacao_QuandoEstiverPendente()
    {
        ConfiguraPedidoDeAprovacao(status: "W", procesStat: "W");

        var sut = CriaSut();

        sut.CancelByDraft(_companyMock.Object, 777, BoObjectTypes.oOrders);

        // Cancellation must use the request's WddCode (42), not the draft key (777).
        _repositoryMock.Verify(
            r => r.CancelApprovalRequest(_companyMock.Object, 42),
            Times.Once);
    }

    [Test]
    public void CancelByDraft_DeveLancarExcecaoComORascunho_QuandoPedidoDeAprovacaoNaoForEncontrado()
    {
        // GetByDraft has no setup here, so the mock returns its default value and the service
        // takes the not-found path.
        var sut = CriaSut();

        var ex = Assert.Throws<ApprovalRequestNotFoundException>(() =>
            sut.CancelByDraft(_companyMock.Object, 777, BoObjectTypes.oOrders));

        Assert.That(ex.Message, Does.Contain("[777]"));
    }
}
