/*
 * Tests the service that cancels the SAP orders linked to a contract. Sales orders are reached
 * through measurement apportionments (rateios) and purchase orders through measurements. Before
 * each test, Setup builds fresh Moq repositories and a canceler that succeeds by default. Each
 * test seeds contract id 1 with entities from the helper, then runs either
 * CancelLinkedSapOrdersAsync or HasLinkedSapOrdersToCancel. It then checks the canceler calls, the
 * Update calls, the entity flags and the result's messages. SetupFalhaNoCancelamento overrides the
 * default success for a single order, so the tests can show how one failure sits among successes.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Contracts.SapOrdersCancel;
using ContractOne.Domain.Measurements;
using Moq;

namespace ContractOne.Tests.Domain.Contracts.SapOrdersCancel;

[TestFixture]
public class ContractSapOrdersCancelServiceTests
{
    // Valores arbitrários para identificar, nos asserts, qual documento o teste processou
    private const int SalesOrderDocEntry = 100;
    private const int PurchaseOrderDocEntry = 200;
    /// <summary>
    /// Any nonzero invoice doc entry returned by an invoice lookup marks the order as already
    /// invoiced, so the service must skip it and set HasOrdersWithInvoiceLinked.
    /// </summary>
    private const int InvoiceDocEntry = 999;
    /// <summary>
    /// Zero from an invoice lookup means no invoice is linked, so the order may be canceled. An
    /// invoice lookup the test never set up also returns 0 from the loose mock, which counts as no
    /// invoice.
    /// </summary>
    private const int NoInvoice = 0;
    private const int OtherSalesOrderDocEntry = 101;
    private const int ThirdSalesOrderDocEntry = 102;
    private const int OtherPurchaseOrderDocEntry = 201;

    /// <summary>
    /// These fields are reassigned in Setup before every test, so Verify counts and setups never
    /// carry over from one test to the next.
    /// </summary>
    private Mock<IMeasurementRepository> _measurementRepositoryMock = null!;
    private Mock<IMeasurementApportionmentRepository> _measurementApportionmentRepositoryMock = null!;
    private Mock<IContractSapOrderCanceler> _orderCancelerMock = null!;
    /// <summary>
    /// Shared across tests and readonly. It only builds credentials and entities, and ContractId
    /// for the message assertions comes from its type.
    /// </summary>
    private readonly ContractSapOrdersCancelHelper _helper = new();
    
    [SetUp]
    public void Setup()
    {
        _measurementRepositoryMock = new Mock<IMeasurementRepository>();
        _measurementApportionmentRepositoryMock = new Mock<IMeasurementApportionmentRepository>();
        _orderCancelerMock = new Mock<IContractSapOrderCanceler>();

        // Default for every order type and doc entry. A later, more specific setup such as the one
        // in SetupFalhaNoCancelamento takes priority for matching arguments, because Moq uses the
        // most recent matching setup.
        _orderCancelerMock
            .Setup(c => c.EnsureOrderCanceledAsync(
                It.IsAny<ServiceLayerUserCredentials>(),
                It.IsAny<SapOrderType>(),
                It.IsAny<int>()))
            .Returns(Task.CompletedTask);
    }

    /// <summary>
    /// Each call returns a new service over the same mocks, so a verification sees the calls made
    /// by whichever instance a test used.
    /// </summary>
    private ContractSapOrdersCancelService CreateSut() => new(
        _measurementRepositoryMock.Object,
        _measurementApportionmentRepositoryMock.Object,
        _orderCancelerMock.Object);

    /// <summary>
    /// Calling this with no arguments makes contract 1 report an empty list, which is the "no
    /// linked orders" scenario.
    /// </summary>
    private void SetupRateios(params MeasurementApportionment[] rateios) => _measurementApportionmentRepositoryMock
        .Setup(c => c.GetByContractId(1))
        .Returns(new List<MeasurementApportionment>(rateios));

    private void SetupMedicoes(params Measurement[] medicoes) => _measurementRepositoryMock
        .Setup(c => c.GetByContractId(1))
        .Returns(new List<Measurement>(medicoes));

    /// <summary>
    /// Always targets contract 1, matching the repository setups. The credentials are wrapped in
    /// Lazy, so the helper only builds them if the service reads Value.
    /// </summary>
    private Task<ContractSapOrdersCancelResult> ExecutaProcessoAsync(SapOrderType orderType) => CreateSut()
        .CancelLinkedSapOrdersAsync(1, orderType, new Lazy<ServiceLayerUserCredentials>(() => _helper.CriaCredenciais()));
    
    /// <summary>
    /// Both lists are empty, and the Lazy factory throws if it is ever run. The test therefore
    /// proves that, with nothing to cancel, the service never reads the credentials for either
    /// order type.
    /// </summary>
    [TestCase(SapOrderType.Sales)]
    [TestCase(SapOrderType.Purchase)]
    public async Task NaoDeveResolverCredenciaisSemPedidos(SapOrderType orderType)
    {
        SetupRateios();
        SetupMedicoes();

        var credentials = new Lazy<ServiceLayerUserCredentials>(() =>
            throw new Exception("Configuração indisponível"));

        var result = await CreateSut().CancelLinkedSapOrdersAsync(1, orderType, credentials);

        Assert.That(credentials.IsValueCreated, Is.False);
        Assert.That(result.HasOrdersNotCanceled, Is.False);
        VerificarNenhumCancelamento();
    }
    
    /// <summary>
    /// The Verify with It.IsAny shows that the measurement repository is never queried for any
    /// contract id when the type is Sales. The purchase test below shows the reverse.
    /// </summary>
    [Test]
    public async Task DeveProcessarSomenteRateios_QuandoTipoForPedidoDeVenda()
    {
        SetupRateios();

        await ExecutaProcessoAsync(SapOrderType.Sales);

        _measurementApportionmentRepositoryMock.Verify(c => c.GetByContractId(1), Times.Once);
        _measurementRepositoryMock.Verify(c => c.GetByContractId(It.IsAny<int>()), Times.Never);
    }
    
    [Test]
    public async Task DeveProcessarSomenteMedicoes_QuandoTipoForPedidoDeCompra()
    {
        SetupMedicoes();

        await ExecutaProcessoAsync(SapOrderType.Purchase);

        _measurementRepositoryMock.Verify(c => c.GetByContractId(1), Times.Once);
        _measurementApportionmentRepositoryMock.Verify(c => c.GetByContractId(It.IsAny<int>()), Times.Never);
    }

    private bool ExecutaVerificacao(SapOrderType orderType) => CreateSut().HasLinkedSapOrdersToCancel(1, orderType);

    /// <summary>
    /// For sales orders, the invoice is looked up by the apportionment's Id. Trace: with 0 the open
    /// order can still be canceled, so the result is true; with 999 it is invoiced, so the result
    /// is false.
    /// </summary>
    [TestCase(NoInvoice, true)]
    [TestCase(InvoiceDocEntry, false)]
    public void HasLinkedSapOrdersToCancel_PedidoDeVenda(int notaFiscal, bool esperado)
    {
        var rateio = _helper.CriaRateioComPedidoDeVenda(SalesOrderDocEntry, PreInvoiceStatusEnum.Pending);
        SetupRateios(rateio);

        _measurementApportionmentRepositoryMock
            .Setup(c => c.GetInvoiceLinkedOnMeasurementApportionment(rateio.Id))
            .Returns(notaFiscal);

        Assert.That(ExecutaVerificacao(SapOrderType.Sales), Is.EqualTo(esperado));
    }

    /// <summary>
    /// Unlike sales, the purchase invoice is looked up by the purchase order's doc entry (200), not
    /// by the measurement's id.
    /// </summary>
    [TestCase(NoInvoice, true)]
    [TestCase(InvoiceDocEntry, false)]
    public void HasLinkedSapOrdersToCancel_PedidoDeCompra(int notaFiscal, bool esperado)
    {
        SetupMedicoes(_helper.CriaMedicaoComPedidoDeCompra(PurchaseOrderDocEntry, MeasurementStatusInvoiceEnum.Pending));

        _measurementRepositoryMock
            .Setup(c => c.GetPurchaseInvoiceLinkedToPurchaseOrder(PurchaseOrderDocEntry))
            .Returns(notaFiscal);

        Assert.That(ExecutaVerificacao(SapOrderType.Purchase), Is.EqualTo(esperado));
    }

    [Test]
    public void HasLinkedSapOrdersToCancel_DeveRetornarFalsoQuandoNaoHaPedidoVinculado()
    {
        SetupRateios();
        SetupMedicoes();

        Assert.That(ExecutaVerificacao(SapOrderType.Sales), Is.False);
        Assert.That(ExecutaVerificacao(SapOrderType.Purchase), Is.False);
    }

    /// <summary>
    /// Each list has three entries, and each is excluded for its own reason: status Closed, status
    /// Canceled, or status Pending but the entity itself canceled. No invoice lookup is set up, so
    /// it returns 0, and any entry not filtered out would turn the result true.
    /// </summary>
    [Test]
    public void HasLinkedSapOrdersToCancel_DeveIgnorarPedidosJaFechadosECancelados()
    {
        SetupRateios(
            _helper.CriaRateioComPedidoDeVenda(SalesOrderDocEntry, PreInvoiceStatusEnum.Closed),
            _helper.CriaRateioComPedidoDeVenda(SalesOrderDocEntry, PreInvoiceStatusEnum.Canceled),
            _helper.CriaRateioComPedidoDeVenda(SalesOrderDocEntry, PreInvoiceStatusEnum.Pending, cancelado: true));

        SetupMedicoes(
            _helper.CriaMedicaoComPedidoDeCompra(PurchaseOrderDocEntry, MeasurementStatusInvoiceEnum.Closed),
            _helper.CriaMedicaoComPedidoDeCompra(PurchaseOrderDocEntry, MeasurementStatusInvoiceEnum.Canceled),
            _helper.CriaMedicaoComPedidoDeCompra(PurchaseOrderDocEntry, MeasurementStatusInvoiceEnum.Pending, cancelada: true));

        Assert.That(ExecutaVerificacao(SapOrderType.Sales), Is.False);
        Assert.That(ExecutaVerificacao(SapOrderType.Purchase), Is.False);
    }

    /// <summary>
    /// With an empty apportionment list, the result reports no invoiced orders and the canceler is
    /// never reached.
    /// </summary>
    [Test]
    public async Task NaoDeveChamarCancelamentoQuandoContratoDeClienteNaoPossuiPedidoVinculado()
    {
        SetupRateios();

        var result = await ExecutaProcessoAsync(SapOrderType.Sales);

        Assert.That(result.HasOrdersWithInvoiceLinked, Is.False);
        VerificarNenhumCancelamento();
    }

    [Test]
    public async Task NaoDeveChamarCancelamentoQuandoContratoDeFornecedorNaoPossuiPedidoVinculado()
    {
        SetupMedicoes();

        var result = await ExecutaProcessoAsync(SapOrderType.Purchase);

        Assert.That(result.HasOrdersWithInvoiceLinked, Is.False);
        VerificarNenhumCancelamento();
    }

    /// <summary>
    /// Doc entry 0 means the apportionment has no sales order. A Pending status alone must not
    /// trigger a cancel call.
    /// </summary>
    [Test]
    public async Task NaoDeveChamarCancelamentoQuandoRateioNaoPossuiPedidoDeVendaVinculado()
    {
        SetupRateios(_helper.CriaRateioComPedidoDeVenda(0, PreInvoiceStatusEnum.Pending));

        await ExecutaProcessoAsync(SapOrderType.Sales);

        VerificarNenhumCancelamento();
    }

    [Test]
    public async Task NaoDeveChamarCancelamentoQuandoMedicaoNaoPossuiPedidoDeCompraVinculado()
    {
        SetupMedicoes(_helper.CriaMedicaoComPedidoDeCompra(0, MeasurementStatusInvoiceEnum.Pending));

        await ExecutaProcessoAsync(SapOrderType.Purchase);

        VerificarNenhumCancelamento();
    }

    /// <summary>
    /// This is the full success path. It cancels order 100 as Sales exactly once, persists that
    /// same apportionment instance once through Update, and leaves it flagged as canceled.
    /// </summary>
    [Test]
    public async Task DeveCancelarPedidoDeVendaAbertoSemNotaFiscal()
    {
        var rateio = _helper.CriaRateioComPedidoDeVenda(SalesOrderDocEntry, PreInvoiceStatusEnum.Pending);
        SetupRateios(rateio);

        _measurementApportionmentRepositoryMock
            .Setup(c => c.GetInvoiceLinkedOnMeasurementApportionment(rateio.Id))
            .Returns(NoInvoice);

        var result = await ExecutaProcessoAsync(SapOrderType.Sales);

        _orderCancelerMock.Verify(
            c => c.EnsureOrderCanceledAsync(It.IsAny<ServiceLayerUserCredentials>(), SapOrderType.Sales, SalesOrderDocEntry),
            Times.Once);

        _measurementApportionmentRepositoryMock.Verify(
            c => c.Update(rateio),
            Times.Once);
        Assert.That(rateio.SalesOrderIsCanceled(), Is.True);

        Assert.That(result.HasOrdersWithInvoiceLinked, Is.False);
    }

    /// <summary>
    /// This mirrors the sales success path for purchase orders: order 200 is canceled once, the
    /// measurement is updated once and flagged as canceled.
    /// </summary>
    [Test]
    public async Task DeveCancelarPedidoDeCompraAbertoSemNotaFiscal()
    {
        var medicao = _helper.CriaMedicaoComPedidoDeCompra(PurchaseOrderDocEntry, MeasurementStatusInvoiceEnum.Pending);
        SetupMedicoes(medicao);

        _measurementRepositoryMock
            .Setup(c => c.GetPurchaseInvoiceLinkedToPurchaseOrder(PurchaseOrderDocEntry))
            .Returns(NoInvoice);

        var result = await ExecutaProcessoAsync(SapOrderType.Purchase);

        _orderCancelerMock.Verify(
            c => c.EnsureOrderCanceledAsync(It.IsAny<ServiceLayerUserCredentials>(), SapOrderType.Purchase, PurchaseOrderDocEntry),
            Times.Once);

        _measurementRepositoryMock.Verify(
            c => c.Update(medicao),
            Times.Once);
        Assert.That(medicao.PurchaseOrderIsCanceled(), Is.True);

        Assert.That(result.HasOrdersWithInvoiceLinked, Is.False);
    }

    /// <summary>
    /// The linked invoice blocks the cancel call entirely, and the result flags that an invoiced
    /// order exists.
    /// </summary>
    [Test]
    public async Task NaoDeveCancelarPedidoDeVendaComNotaFiscalEmitida()
    {
        var rateio = _helper.CriaRateioComPedidoDeVenda(SalesOrderDocEntry, PreInvoiceStatusEnum.Pending);
        SetupRateios(rateio);

        _measurementApportionmentRepositoryMock
            .Setup(c => c.GetInvoiceLinkedOnMeasurementApportionment(rateio.Id))
            .Returns(InvoiceDocEntry);

        var result = await ExecutaProcessoAsync(SapOrderType.Sales);

        Assert.That(result.HasOrdersWithInvoiceLinked, Is.True);
        VerificarNenhumCancelamento();
    }

    [Test]
    public async Task NaoDeveCancelarPedidoDeCompraComNotaFiscalEmitida()
    {
        SetupMedicoes(_helper.CriaMedicaoComPedidoDeCompra(PurchaseOrderDocEntry, MeasurementStatusInvoiceEnum.Pending));

        _measurementRepositoryMock
            .Setup(c => c.GetPurchaseInvoiceLinkedToPurchaseOrder(PurchaseOrderDocEntry))
            .Returns(InvoiceDocEntry);

        var result = await ExecutaProcessoAsync(SapOrderType.Purchase);

        Assert.That(result.HasOrdersWithInvoiceLinked, Is.True);
        VerificarNenhumCancelamento();
    }

    /// <summary>
    /// Only Pending orders are candidates. Closed or Canceled apportionments are skipped before any
    /// cancel call.
    /// </summary>
    [TestCase(PreInvoiceStatusEnum.Closed)]
    [TestCase(PreInvoiceStatusEnum.Canceled)]
    public async Task NaoDeveChamarCancelamentoParaRateioComPedidoJaFechadoOuCancelado(PreInvoiceStatusEnum status)
    {
        var rateio = _helper.CriaRateioComPedidoDeVenda(SalesOrderDocEntry, status);
        SetupRateios(rateio);

        await ExecutaProcessoAsync(SapOrderType.Sales);

        VerificarNenhumCancelamento();
    }

    [TestCase(MeasurementStatusInvoiceEnum.Closed)]
    [TestCase(MeasurementStatusInvoiceEnum.Canceled)]
    public async Task NaoDeveChamarCancelamentoParaMedicaoComPedidoJaFechadoOuCancelado(MeasurementStatusInvoiceEnum status)
    {
        var medicao = _helper.CriaMedicaoComPedidoDeCompra(PurchaseOrderDocEntry, status);
        SetupMedicoes(medicao);

        await ExecutaProcessoAsync(SapOrderType.Purchase);

        VerificarNenhumCancelamento();
    }

    /// <summary>
    /// The status is Pending, but the apportionment itself is canceled, so it is ignored just like
    /// a closed order.
    /// </summary>
    [Test]
    public async Task DeveIgnorarRateioCancelado()
    {
        var rateio = _helper.CriaRateioComPedidoDeVenda(SalesOrderDocEntry, PreInvoiceStatusEnum.Pending, cancelado: true);
        SetupRateios(rateio);

        await ExecutaProcessoAsync(SapOrderType.Sales);

        VerificarNenhumCancelamento();
    }

    [Test]
    public async Task DeveIgnorarMedicaoCancelada()
    {
        var medicao = _helper.CriaMedicaoComPedidoDeCompra(
            PurchaseOrderDocEntry,
            MeasurementStatusInvoiceEnum.Pending,
            cancelada: true);
        SetupMedicoes(medicao);

        await ExecutaProcessoAsync(SapOrderType.Purchase);

        VerificarNenhumCancelamento();
    }

    /// <summary>
    /// Only the given type and doc entry fail. ThrowsAsync makes the awaited call fault with
    /// CommunicationError as the message, and every other order keeps the default success.
    /// </summary>
    private void SetupFalhaNoCancelamento(SapOrderType orderType, int docEntry)
    {
        _orderCancelerMock
            .Setup(c => c.EnsureOrderCanceledAsync(
                It.IsAny<ServiceLayerUserCredentials>(),
                orderType,
                docEntry))
            .ThrowsAsync(new Exception(CommunicationError));
    }

    /// <summary>
    /// The middle of three orders fails. The test shows that processing continues past the failure:
    /// order 102 is still canceled, orders 100 and 102 are updated and flagged, and order 101 is
    /// neither updated nor flagged.
    /// </summary>
    [Test]
    public async Task DeveContinuarCancelandoPedidosDeVendaAposFalhaEInformarQueNemTodosForamCancelados()
    {
        var rateio = _helper.CriaRateioComPedidoDeVenda(SalesOrderDocEntry, PreInvoiceStatusEnum.Pending, false, 10);
        var rateioComFalha = _helper.CriaRateioComPedidoDeVenda(OtherSalesOrderDocEntry, PreInvoiceStatusEnum.Pending, false, 11);
        var ultimoRateio = _helper.CriaRateioComPedidoDeVenda(ThirdSalesOrderDocEntry, PreInvoiceStatusEnum.Pending, false, 12);
        SetupRateios(rateio, rateioComFalha, ultimoRateio);

        SetupFalhaNoCancelamento(SapOrderType.Sales, OtherSalesOrderDocEntry);

        var result = await ExecutaProcessoAsync(SapOrderType.Sales);

        // The expected message has four lines joined with Environment.NewLine: a header with the
        // contract id, a summary, the list of orders not canceled, and one detail line per failure
        // carrying the exception text. Every line is built with the same i18n formatting calls the
        // assertion compares against.
        var esperado = string.Join(
            Environment.NewLine,
            "O contrato [{0}] foi encerrado, porém existem pedidos não cancelados:".i18n(ContractSapOrdersCancelHelper.ContractId),
            "Nem todos os pedidos foram cancelados.".i18n(),
            "Pedido(s) não cancelado(s): [{0}]".i18n(OtherSalesOrderDocEntry),
            "Pedido [{0}]: {1}".i18n(OtherSalesOrderDocEntry, CommunicationError));

        Assert.That(result.GetOrdersNotCanceledMessage(ContractSapOrdersCancelHelper.ContractId), Is.EqualTo(esperado));

        _orderCancelerMock.Verify(
            c => c.EnsureOrderCanceledAsync(It.IsAny<ServiceLayerUserCredentials>(), SapOrderType.Sales, ThirdSalesOrderDocEntry),
            Times.Once);

        Assert.That(rateio.SalesOrderIsCanceled(), Is.True);
        Assert.That(rateioComFalha.SalesOrderIsCanceled(), Is.False);
        Assert.That(ultimoRateio.SalesOrderIsCanceled(), Is.True);

        _measurementApportionmentRepositoryMock.Verify(
            c => c.Update(rateioComFalha),
            Times.Never);
        _measurementApportionmentRepositoryMock.Verify(
            c => c.Update(rateio),
            Times.Once);
        _measurementApportionmentRepositoryMock.Verify(
            c => c.Update(ultimoRateio),
            Times.Once);
    }

    /// <summary>
    /// Here the first order fails, which shows that an early failure does not stop later purchase
    /// orders. Only fragments of the message are checked, with Does.Contain.
    /// </summary>
    [Test]
    public async Task DeveContinuarCancelandoPedidosDeCompraAposFalhaEInformarQueNemTodosForamCancelados()
    {
        var medicaoComFalha = _helper.CriaMedicaoComPedidoDeCompra(PurchaseOrderDocEntry, MeasurementStatusInvoiceEnum.Pending, false, 20);
        var medicao = _helper.CriaMedicaoComPedidoDeCompra(OtherPurchaseOrderDocEntry, MeasurementStatusInvoiceEnum.Pending, false, 21);
        SetupMedicoes(medicaoComFalha, medicao);

        SetupFalhaNoCancelamento(SapOrderType.Purchase, PurchaseOrderDocEntry);

        var result = await ExecutaProcessoAsync(SapOrderType.Purchase);

        Assert.That(result.GetOrdersNotCanceledMessage(ContractSapOrdersCancelHelper.ContractId), Does.Contain("Pedido(s) não cancelado(s): [{0}]".i18n(PurchaseOrderDocEntry)));
        Assert.That(result.GetOrdersNotCanceledMessage(ContractSapOrdersCancelHelper.ContractId), Does.Contain("Pedido [{0}]: {1}".i18n(PurchaseOrderDocEntry, CommunicationError)));

        Assert.That(medicaoComFalha.PurchaseOrderIsCanceled(), Is.False);
        Assert.That(medicao.PurchaseOrderIsCanceled(), Is.True);
        _measurementRepositoryMock.Verify(
            c => c.Update(medicaoComFalha),
            Times.Never);
        _measurementRepositoryMock.Verify(
            c => c.Update(medicao),
            Times.Once);
    }

    /// <summary>
    /// Used as the exception message in the failure setup, and asserted to appear verbatim in the
    /// detail line for each failed order.
    /// </summary>
    private const string CommunicationError = "Service Layer indisponível";

    /// <summary>
    /// When every order fails, the result reports orders not canceled, and the message names both
    /// doc entries (100 and 101) together with the error text.
    /// </summary>
    [Test]
    public async Task DeveListarTodosOsPedidosComFalhaEOErroDeCadaUm()
    {
        var rateio1 = _helper.CriaRateioComPedidoDeVenda(SalesOrderDocEntry, PreInvoiceStatusEnum.Pending);
        var rateio2 = _helper.CriaRateioComPedidoDeVenda(OtherSalesOrderDocEntry, PreInvoiceStatusEnum.Pending);
        SetupRateios(rateio1, rateio2);

        SetupFalhaNoCancelamento(SapOrderType.Sales, SalesOrderDocEntry);
        SetupFalhaNoCancelamento(SapOrderType.Sales, OtherSalesOrderDocEntry);

        var result = await ExecutaProcessoAsync(SapOrderType.Sales);

        Assert.That(result.HasOrdersNotCanceled, Is.True);
        Assert.That(
            result.GetOrdersNotCanceledMessage(ContractSapOrdersCancelHelper.ContractId),
            Does.Contain(SalesOrderDocEntry.ToString()));
        Assert.That(
            result.GetOrdersNotCanceledMessage(ContractSapOrdersCancelHelper.ContractId),
            Does.Contain(OtherSalesOrderDocEntry.ToString()));
        Assert.That(
            result.GetOrdersNotCanceledMessage(ContractSapOrdersCancelHelper.ContractId),
            Does.Contain(CommunicationError));
    }

    /// <summary>
    /// One order fails and the other is invoiced. Both appear in the list of orders not canceled,
    /// formatted as "100, 101", but only the failed one gets a detail line, because the invoiced
    /// order never raised an exception. The canceler is never called for order 101.
    /// </summary>
    [Test]
    public async Task DeveIncluirPedidoComNotaFiscalNaListaDeNaoCancelados_QuandoOutroPedidoFalhar()
    {
        var rateioComFalha = _helper.CriaRateioComPedidoDeVenda(SalesOrderDocEntry, PreInvoiceStatusEnum.Pending, false, 10);
        var rateioComNota = _helper.CriaRateioComPedidoDeVenda(OtherSalesOrderDocEntry, PreInvoiceStatusEnum.Pending, false, 11);
        SetupRateios(rateioComFalha, rateioComNota);

        SetupFalhaNoCancelamento(SapOrderType.Sales, SalesOrderDocEntry);

        _measurementApportionmentRepositoryMock
            .Setup(c => c.GetInvoiceLinkedOnMeasurementApportionment(rateioComNota.Id))
            .Returns(InvoiceDocEntry);

        var result = await ExecutaProcessoAsync(SapOrderType.Sales);

        var esperado = string.Join(
            Environment.NewLine,
            "O contrato [{0}] foi encerrado, porém existem pedidos não cancelados:".i18n(ContractSapOrdersCancelHelper.ContractId),
            "Nem todos os pedidos foram cancelados.".i18n(),
            "Pedido(s) não cancelado(s): [{0}]".i18n($"{SalesOrderDocEntry}, {OtherSalesOrderDocEntry}"),
            "Pedido [{0}]: {1}".i18n(SalesOrderDocEntry, CommunicationError));

        Assert.That(result.GetOrdersNotCanceledMessage(ContractSapOrdersCancelHelper.ContractId), Is.EqualTo(esperado));

        _orderCancelerMock.Verify(
            c => c.EnsureOrderCanceledAsync(It.IsAny<ServiceLayerUserCredentials>(), SapOrderType.Sales, OtherSalesOrderDocEntry),
            Times.Never);
    }

    /// <summary>
    /// It.IsAny on all three arguments together with Times.Never proves that no cancel call
    /// happened for any order type or doc entry.
    /// </summary>
    private void VerificarNenhumCancelamento()
    {
        _orderCancelerMock.Verify(
            c => c.EnsureOrderCanceledAsync(
                It.IsAny<ServiceLayerUserCredentials>(),
                It.IsAny<SapOrderType>(),
                It.IsAny<int>()),
            Times.Never);
    }
}
