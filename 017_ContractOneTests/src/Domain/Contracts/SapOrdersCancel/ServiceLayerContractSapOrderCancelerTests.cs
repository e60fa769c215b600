/*
 * Tests ServiceLayerContractSapOrderCanceler against a mocked IDocumentService: the canceler reads
 * the order by DocEntry from the path matching the order type and then decides whether to cancel
 * it. Setup stubs CancelDocumentAsync as a completed no-op for any arguments, so each test only
 * arranges GetDocumentAsync through SetupPedido and then verifies how cancellation was called. An
 * open order is cancelled through Orders or PurchaseOrders, one already closed or cancelled is
 * left alone, and a missing order must throw without any cancellation.
 */
using ContractOne.Domain.Contracts.SapOrdersCancel;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using ContractOne.Domain.ServiceLayer.Interfaces;
using ContractOne.Domain.ServiceLayer.Paths.Enums;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.SapOrdersCancel;

[TestFixture]
public class ServiceLayerContractSapOrderCancelerTests
{
    /// <summary>
    /// Builds the credentials and the order documents that the tests feed to the mock.
    /// </summary>
    private readonly ContractSapOrdersCancelHelper _helper = new ContractSapOrdersCancelHelper();
    /// <summary>
    /// The same DocEntry is used for the lookup and the expected cancellation, so any mismatch
    /// between the two fails the verify.
    /// </summary>
    private const int DocEntry = 100;

    private Mock<IDocumentService> _documentServiceMock;

    [SetUp]
    public void Setup()
    {
        _documentServiceMock = new Mock<IDocumentService>();
        // Stubbed for any arguments so the awaited call completes; the tests then verify which
        // path and DocEntry reached it.
        _documentServiceMock
            .Setup(c => c.CancelDocumentAsync(It.IsAny<ServiceLayerUserCredentials>(), It.IsAny<ServiceLayerPathEntities>(), It.IsAny<int>()))
            .Returns(Task.CompletedTask);
    }

    private ServiceLayerContractSapOrderCanceler CreateSut()
    {
        return new ServiceLayerContractSapOrderCanceler(_documentServiceMock.Object);
    }

    private void SetupPedido(ServiceLayerPathEntities path, Document pedido)
    {
        // Only this path with DocEntry is arranged; a lookup on any other path gets Moq's default,
        // a null order, so choosing the wrong path for the order type cannot pass silently.
        _documentServiceMock
            .Setup(c => c.GetDocumentAsync(It.IsAny<ServiceLayerUserCredentials>(), path, DocEntry))
            .ReturnsAsync(pedido);
    }

    private Task ExecutaAsync(SapOrderType orderType)
    {
        return CreateSut().EnsureOrderCanceledAsync(_helper.CriaCredenciais(), orderType, DocEntry);
    }

    [Test]
    public async Task DeveCancelarPedidoDeVendaAbertoViaOrders()
    {
        // CriaPedidoSbo(true, false) is the open order case that must be cancelled.
        SetupPedido(ServiceLayerPathEntities.Orders, _helper.CriaPedidoSbo(true, false));

        await ExecutaAsync(SapOrderType.Sales);

        _documentServiceMock.Verify(c =>
            c.CancelDocumentAsync(It.IsAny<ServiceLayerUserCredentials>(), ServiceLayerPathEntities.Orders, DocEntry), Times.Once);
    }

    [Test]
    public async Task DeveCancelarPedidoDeCompraAbertoViaPurchaseOrders()
    {
        SetupPedido(ServiceLayerPathEntities.PurchaseOrders, _helper.CriaPedidoSbo(true, false));

        await ExecutaAsync(SapOrderType.Purchase);

        _documentServiceMock.Verify(c =>
            c.CancelDocumentAsync(It.IsAny<ServiceLayerUserCredentials>(), ServiceLayerPathEntities.PurchaseOrders, DocEntry), Times.Once);
    }

    [Test]
    public async Task NaoDeveCancelarPedidoJaFechadoNoSap()
    {
        // (false, false) is the already closed case: no call to CancelDocumentAsync with any
        // arguments may happen.
        SetupPedido(ServiceLayerPathEntities.Orders, _helper.CriaPedidoSbo(false, false));

        await ExecutaAsync(SapOrderType.Sales);

        _documentServiceMock.Verify(c =>
            c.CancelDocumentAsync(It.IsAny<ServiceLayerUserCredentials>(), It.IsAny<ServiceLayerPathEntities>(), It.IsAny<int>()), Times.Never);
    }

    [Test]
    public async Task NaoDeveCancelarPedidoJaCanceladoNoSap()
    {
        // (true, true) is the already cancelled case, skipped even though its first flag matches
        // the open case.
        SetupPedido(ServiceLayerPathEntities.Orders, _helper.CriaPedidoSbo(true, true));

        await ExecutaAsync(SapOrderType.Sales);

        _documentServiceMock.Verify(c =>
            c.CancelDocumentAsync(It.IsAny<ServiceLayerUserCredentials>(), It.IsAny<ServiceLayerPathEntities>(), It.IsAny<int>()), Times.Never);
    }

    [Test]
    public void DeveGerarErroQuandoPedidoNaoForLocalizado()
    {
        // A null document stands for an order not found in SAP.
        SetupPedido(ServiceLayerPathEntities.Orders, null);

        // ThrowsAsync demands exactly System.Exception, so a more specific exception type would
        // fail this test.
        Assert.ThrowsAsync<Exception>(() => ExecutaAsync(SapOrderType.Sales));

        // Checked after the throw to confirm the failure happens before any cancellation.
        _documentServiceMock.Verify(c =>
            c.CancelDocumentAsync(It.IsAny<ServiceLayerUserCredentials>(), It.IsAny<ServiceLayerPathEntities>(), It.IsAny<int>()), Times.Never);
    }
}
