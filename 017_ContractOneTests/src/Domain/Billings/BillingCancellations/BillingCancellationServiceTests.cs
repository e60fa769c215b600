/*
 * These NUnit tests drive BillingCancellationService through three entry points: CancelBillings,
 * CancelMeasurementApportionments and CancelPartialReleases. Before each test, Setup builds fresh
 * Moq mocks for every constructor dependency. It also backs the repository mocks with in-memory
 * collections, so rows added by the fixture helpers are what the service reads back through Get,
 * GetByIds and the other queries. Every legacy BeginTransaction returns one shared transaction
 * mock, and StartTrans returns the transaction-control mock itself, so Complete and Dispose calls
 * from all processed items pile up on the same two mocks. Tests then assert entity status changes,
 * thrown exception types, and the count and order of calls on those mocks.
 */
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.BillingCancellations;
using ContractOne.Domain.Billings.BillingCancellations.Exceptions;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.Exceptions;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.ApprovalRequests;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Common.Helpers;
using Moq;
using NUnit.Framework;
using SAPbobsCOM;

namespace ContractOne.Tests.Domain.Billings.BillingCancellations;

[TestFixture]
public class BillingCancellationServiceTests
{
    /// <summary>
    /// Justification passed to every CancelBillings call; no test asserts on its content.
    /// </summary>
    private const string Justificativa = "Cancelado a pedido do cliente";

    /// <summary>
    /// Mocks are rebuilt in Setup before every test, so Verify counts never carry over from one
    /// test to the next.
    /// </summary>
    private Mock<IBillingRepository> _billingRepositoryMock = null!;
    private Mock<IBillingLineRepository> _billingLineRepositoryMock = null!;
    private Mock<IMeasurementApportionmentRepository> _msrAppRepositoryMock = null!;
    private Mock<ISboDiService> _sboDiServiceMock = null!;
    private Mock<IApprovalRequestSboService> _approvalRequestSboServiceMock = null!;
    private Mock<IBillingCancellationLegacyOperations> _legacyOperationsMock = null!;
    private Mock<ILegacyTransaction> _legacyTransactionMock = null!;
    private Mock<IPercentageCalculator> _percentageCalculatorMock = null!;
    private Mock<ITransactionControl> _transactionControlMock = null!;
    private Mock<ICompany> _companyMock = null!;

    /// <summary>
    /// In-memory rows read lazily by the repository mocks. Entries are keyed by Id, so creating the
    /// same id twice overwrites the first.
    /// </summary>
    private Dictionary<int, Billing> _billings = null!;
    private List<BillingLine> _billingLines = null!;
    private Dictionary<int, MeasurementApportionment> _msrApportionments = null!;

    [SetUp]
    public void Setup()
    {
        _billingRepositoryMock = new Mock<IBillingRepository>();
        _billingLineRepositoryMock = new Mock<IBillingLineRepository>();
        _msrAppRepositoryMock = new Mock<IMeasurementApportionmentRepository>();
        _sboDiServiceMock = new Mock<ISboDiService>();
        _approvalRequestSboServiceMock = new Mock<IApprovalRequestSboService>();
        _legacyOperationsMock = new Mock<IBillingCancellationLegacyOperations>();
        _legacyTransactionMock = new Mock<ILegacyTransaction>();
        _percentageCalculatorMock = new Mock<IPercentageCalculator>();
        _transactionControlMock = new Mock<ITransactionControl>();
        _companyMock = new Mock<ICompany>();

        _billings = new Dictionary<int, Billing>();
        _billingLines = new List<BillingLine>();
        _msrApportionments = new Dictionary<int, MeasurementApportionment>();

        // A transação legada expõe o Company usado nas operações legadas.
        _legacyOperationsMock.Setup(o => o.BeginTransaction()).Returns(_legacyTransactionMock.Object);
        // Because BeginTransaction always hands back this single mock, two cancelled items show up
        // as two Complete calls on it rather than on two separate objects.
        _legacyTransactionMock.SetupGet(t => t.SapCompany).Returns(_companyMock.Object);
        // StartTrans returns the same mock, so Complete and Dispose on the started transaction are
        // counted on _transactionControlMock.
        _transactionControlMock.Setup(t => t.StartTrans()).Returns(_transactionControlMock.Object);

        // The repository lambdas read the collections when called, not when set up, so fixtures
        // created later in each test are still visible.
        ConfiguraRepositoriosEmMemoria();
        // By default every invoice lookup reports a document that is not cancelled. Calling
        // ConfiguraNotaFiscal again replaces this stub.
        ConfiguraNotaFiscal(cancelada: false);
    }

    /// <summary>
    /// Each call builds a new service over the current mocks. Tests may create it after their
    /// fixtures or before them, because the data is read lazily.
    /// </summary>
    private BillingCancellationService CriaSut() => new(
        _billingRepositoryMock.Object,
        _billingLineRepositoryMock.Object,
        _msrAppRepositoryMock.Object,
        _sboDiServiceMock.Object,
        _approvalRequestSboServiceMock.Object,
        _legacyOperationsMock.Object,
        _percentageCalculatorMock.Object,
        _transactionControlMock.Object
    );

    #region Setup de mocks

    private void ConfiguraRepositoriosEmMemoria()
    {
        // Unknown ids yield null, which is what lets the id 999 in the not-found tests reach the
        // service's exception path.
        _billingRepositoryMock.Setup(r => r.Get(It.IsAny<int>()))
            .Returns<int>(id => _billings.TryGetValue(id, out var billing) ? billing : null);

        // Selects billings that have a line on the measurement, excluding the given billing and
        // dropping cancelled ones. It does not de-duplicate, so a billing with two lines on the
        // measurement comes back twice. A line whose BillingId was never created makes the
        // dictionary indexer throw KeyNotFoundException.
        _billingRepositoryMock.Setup(r => r.GetNotCanceledByMeasurementId(It.IsAny<int>(), It.IsAny<int>()))
            .Returns<int, int>((measurementId, billingIdToIgnore) => _billingLines
                .Where(l => l.MeasurementId == measurementId && l.BillingId != billingIdToIgnore)
                .Select(l => _billings[l.BillingId])
                .Where(b => !b.IsStatusCanceled())
                .ToList()
            );

        _billingLineRepositoryMock.Setup(r => r.GetByBillingId(It.IsAny<int>()))
            .Returns<int>(billingId => _billingLines.Where(l => l.BillingId == billingId).ToList());

        _msrAppRepositoryMock.Setup(r => r.Get(It.IsAny<int>()))
            .Returns<int>(id => _msrApportionments.TryGetValue(id, out var apportionment) ? apportionment : null);

        // Ids with no stored row are skipped, so the result can be shorter than the input rather
        // than containing nulls.
        _msrAppRepositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
            .Returns<IEnumerable<int>>(ids => ids.Where(_msrApportionments.ContainsKey)
                .Select(id => _msrApportionments[id])
                .ToList());

        // Ordered by Id so the service sees pre-invoices of a measurement in a fixed order, for
        // example 10 before 11.
        _msrAppRepositoryMock.Setup(r => r.GetByMeasurementId(It.IsAny<int>()))
            .Returns<int>(measurementId => _msrApportionments.Values
                .Where(m => m.MeasurementId == measurementId)
                .OrderBy(m => m.Id)
                .ToList()
            );
    }

    /// <summary>
    /// The stub matches any company, key and string argument, but only for oInvoices. The mock is
    /// returned so a test can adjust it further.
    /// </summary>
    private Mock<IDocuments> ConfiguraNotaFiscal(bool cancelada)
    {
        var document = new Mock<IDocuments>();
        // Maps the flag onto the SAPbobsCOM yes/no enum read from Cancelled.
        document.SetupGet(d => d.Cancelled).Returns(cancelada ? BoYesNoEnum.tYES : BoYesNoEnum.tNO);
        _sboDiServiceMock.Setup(s => s.GetByKey(It.IsAny<ICompany>(), BoObjectTypes.oInvoices, It.IsAny<int>(), It.IsAny<string>()))
            .Returns(document.Object);
        return document;
    }

    #endregion

    #region Helpers de fixtures

    /// <summary>
    /// Registers the billing in _billings so repository Get and the not-cancelled query can find
    /// it. The default docEntry is 0.
    /// </summary>
    private Billing CriaFaturamento(int id, int docEntry = 0, BillingStatusEnum status = BillingStatusEnum.WaitingBilling)
    {
        var billing = new Billing
        {
            Id = id,
            DocEntry = docEntry,
            BillingStatusEnum = status,
        };
        _billings[id] = billing;
        return billing;
    }

    /// <summary>
    /// Ids come from the list size, so lines in a test are numbered 1, 2, 3 in creation order.
    /// Because the list is reset in Setup, numbering restarts every test.
    /// </summary>
    private void CriaLinhaFaturamento(int billingId, int measurementId, int salesOrderDocEntry = 0)
    {
        _billingLines.Add(new BillingLine
        {
            Id = _billingLines.Count + 1,
            BillingId = billingId,
            MeasurementId = measurementId,
            SalesOrderDocEntry = salesOrderDocEntry,
        });
    }

    /// <summary>
    /// With the defaults, the pre-invoice is BillingAllowed and Approved, with no sales order (0)
    /// and no billing link (0).
    /// </summary>
    private MeasurementApportionment CriaPreFatura(
        int id,
        int measurementId,
        MeasurementApportionmentStatusEnum status = MeasurementApportionmentStatusEnum.BillingAllowed,
        int salesOrderDocEntry = 0,
        int billingId = 0,
        PreInvoiceStatusEnum preInvoiceStatus = PreInvoiceStatusEnum.Approved)
    {
        var apportionment = new MeasurementApportionment
        {
            Id = id,
            MeasurementId = measurementId,
            SalesOrderDocEntry = salesOrderDocEntry,
            BillingId = billingId,
            PreInvoiceStatusEnum = preInvoiceStatus,
        };
        apportionment.StatusEnum = status;
        _msrApportionments[id] = apportionment;
        return apportionment;
    }

    #endregion

    #region CancelBillings

    [Test]
    public void CancelBillings_DeveLancarExcecao_QuandoFaturamentoNaoForEncontrado()
    {
        var sut = CriaSut();
        // No billing 999 exists, so the repository mock returns null for it.
        Assert.Throws<BillingNotFoundException>(() => sut.CancelBillings([999], Justificativa, null));
    }

    [Test]
    public void CancelBillings_DeveMarcarFaturamentoComoCancelado_QuandoFaturamentoForCancelado()
    {
        var billing = CriaFaturamento(1, docEntry: 8474, status: BillingStatusEnum.WaitingBilling);

        var sut = CriaSut();
        sut.CancelBillings([1], Justificativa, null);

        Assert.That(billing.BillingStatusEnum, Is.EqualTo(BillingStatusEnum.Canceled));
        // Requires exactly one Update with this same instance.
        _billingRepositoryMock.Verify(r => r.Update(billing), Times.Once);
    }

    [Test]
    public void CancelBillings_DeveLancarExcecao_QuandoNaoHouverPreFaturaComOPedidoDaLinha()
    {
        CriaFaturamento(1, docEntry: 8474, status: BillingStatusEnum.WaitingBilling);
        // The line points at sales order 555 on measurement 30. The only pre-invoice of that
        // measurement uses order 999, so looking up by the line's order finds nothing.
        CriaLinhaFaturamento(1, measurementId: 30, salesOrderDocEntry: 555);

        // Existe PP da mesma medição, mas vinculado a um pedido diferente do da linha.
        CriaPreFatura(
            id: 10,
            measurementId: 30,
            status: MeasurementApportionmentStatusEnum.BillingAllowed,
            salesOrderDocEntry: 999,
            billingId: 1,
            preInvoiceStatus: PreInvoiceStatusEnum.Approved
        );

        var sut = CriaSut();
        Assert.Throws<MeasurementApportionmentBySalesOrderNotFoundException>(() => sut.CancelBillings([1], Justificativa, null));
    }

    [Test]
    public void CancelBillings_DeveCancelarPreFaturasPendentesDaMedicao_QuandoFaturamentoForCancelado()
    {
        CriaFaturamento(1, docEntry: 8474, status: BillingStatusEnum.WaitingBilling);
        // A line with sales order 0 means no order-specific pre-invoice is involved.
        CriaLinhaFaturamento(1, measurementId: 30, salesOrderDocEntry: 0);

        // PP da mesma medição, sem pedido e sem vínculo com o faturamento.
        var pendente = CriaPreFatura(
            id: 11,
            measurementId: 30,
            status: MeasurementApportionmentStatusEnum.BillingAllowed,
            salesOrderDocEntry: 0,
            billingId: 0,
            preInvoiceStatus: PreInvoiceStatusEnum.Approved
        );

        var sut = CriaSut();
        sut.CancelBillings([1], Justificativa, null);

        // A pre-invoice of the same measurement that is not linked to any billing is expected to
        // be cancelled along with the billing.
        Assert.That(pendente.IsCanceled, Is.True);
    }

    [Test]
    public void CancelBillings_DeveCancelarOutraPreFaturaDaMesmaMedicaoNaoAtingidaPeloCancelamentoDoPedidoEspecifico_QuandoFaturamentoForCancelado()
    {
        // Outro faturamento, já cancelado, com PP vinculado ao mesmo pedido da linha.
        CriaFaturamento(1, docEntry: 8474, status: BillingStatusEnum.WaitingBilling);
        // Billing 1's line uses order 555, the same order as pre-invoice 10, which is tied to
        // billing 2.
        CriaLinhaFaturamento(1, measurementId: 30, salesOrderDocEntry: 555);
        // Billing 2 has no lines, so the not-cancelled-by-measurement query never returns it, and
        // its status is already Canceled.
        CriaFaturamento(2, docEntry: 8475, status: BillingStatusEnum.Canceled);
        CriaPreFatura(10, measurementId: 30, status: MeasurementApportionmentStatusEnum.BillingAllowed, salesOrderDocEntry: 555,
            billingId: 2, preInvoiceStatus: PreInvoiceStatusEnum.Approved);

        // Segunda PP da mesma medição, sem pedido e não atrelada ao faturamento a cancelar.
        var outraPendente = CriaPreFatura(
            id: 11,
            measurementId: 30,
            status: MeasurementApportionmentStatusEnum.BillingAllowed,
            salesOrderDocEntry: 0,
            billingId: 0,
            preInvoiceStatus: PreInvoiceStatusEnum.Approved
        );

        var sut = CriaSut();
        sut.CancelBillings([1], Justificativa, null);

        // Pre-invoice 11 has no order, so only a measurement-wide cancellation can reach it, not
        // the cancellation keyed on order 555.
        Assert.That(outraPendente.IsCanceled, Is.True);
    }

    [Test]
    public void CancelBillings_DeveEfetivarTransacaoLegadaAntesDoLinq2Db_QuandoItemForCanceladoComSucesso()
    {
        // A transação legada (SAP e banco) deve ser efetivada antes da transação do Linq2Db.
        var ordem = new List<string>();
        CriaFaturamento(1, docEntry: 8474, status: BillingStatusEnum.WaitingBilling);
        CriaLinhaFaturamento(1, measurementId: 30, salesOrderDocEntry: 0);

        // Each Complete callback appends a label, which records the real order in which the two
        // commits happen.
        _legacyTransactionMock.Setup(t => t.Complete()).Callback(() => ordem.Add("legado (SAP e banco)"));
        _transactionControlMock.Setup(t => t.Complete()).Callback(() => ordem.Add("Linq2Db"));

        var sut = CriaSut();
        sut.CancelBillings([1], Justificativa, null);

        // The exact two-element list proves the legacy commit ran before the Linq2Db commit and
        // that each ran only once.
        Assert.That(ordem, Is.EqualTo(new[] { "legado (SAP e banco)", "Linq2Db" }));
        // The legacy transaction is disposed exactly once after committing.
        _legacyTransactionMock.Verify(t => t.Dispose(), Times.Once);
    }

    [Test]
    public void CancelBillings_NaoDeveEfetivarNenhumaTransacao_QuandoCancelamentoLegadoDaMedicaoFalhar()
    {
        // Se o cancelamento legado da medição falhar, nenhuma transação pode ser efetivada.
        CriaFaturamento(1, docEntry: 8474, status: BillingStatusEnum.WaitingBilling);
        CriaLinhaFaturamento(1, measurementId: 30, salesOrderDocEntry: 0);

        // Only measurement 30 throws, and billing 1's single line targets that measurement.
        _legacyOperationsMock.Setup(o => o.CancelMeasurement(30))
            .Throws(new Exception("A medição deve estar liberada para faturamento ou com pagamento provisionado para ser cancelada."));

        var sut = CriaSut();

        // NUnit's Throws<Exception> requires the exact Exception type, so the service must let the
        // failure propagate without wrapping it.
        Assert.Throws<Exception>(() => sut.CancelBillings([1], Justificativa, null));
        _transactionControlMock.Verify(t => t.Complete(), Times.Never);
        _legacyTransactionMock.Verify(t => t.Complete(), Times.Never);
        // The Linq2Db transaction only needs disposing at least once, while the legacy one must be
        // disposed exactly once, even on failure.
        _transactionControlMock.Verify(t => t.Dispose(), Times.AtLeastOnce);
        _legacyTransactionMock.Verify(t => t.Dispose(), Times.Once);
    }

    [Test]
    public void CancelBillings_DeveUsarUmaTransacaoPorItem_QuandoHouverMaisDeUmSelecionado()
    {
        CriaFaturamento(1, docEntry: 8474, status: BillingStatusEnum.WaitingBilling);
        // Neither billing has lines, so each cancellation only touches the billing itself. Two ids
        // must still produce two separate transactions.
        CriaFaturamento(2, docEntry: 8475, status: BillingStatusEnum.WaitingBilling);

        var sut = CriaSut();
        sut.CancelBillings([1, 2], Justificativa, null);

        _legacyOperationsMock.Verify(o => o.BeginTransaction(), Times.Exactly(2));
        _transactionControlMock.Verify(t => t.Complete(), Times.Exactly(2));
        _legacyTransactionMock.Verify(t => t.Complete(), Times.Exactly(2));
    }

    [Test]
    public void CancelBillings_DeveReportarProgressoPorItem_QuandoHouverCallback()
    {
        CriaFaturamento(1, docEntry: 0, status: BillingStatusEnum.WaitingBilling);
        CriaFaturamento(2, docEntry: 0, status: BillingStatusEnum.WaitingBilling);
        // The calculator is stubbed for (1, 2) and (2, 2), so the expected [50, 100] only comes
        // out if the service passes a 1-based position and the total count. Any other arguments
        // would return Moq's default of 0.
        _percentageCalculatorMock.Setup(p => p.CalcPercentageProcess(1, 2)).Returns(50);
        _percentageCalculatorMock.Setup(p => p.CalcPercentageProcess(2, 2)).Returns(100);

        var progresso = new List<int>();

        var sut = CriaSut();
        // The list's Add method is passed as the progress callback, so each reported percentage is
        // recorded in call order.
        sut.CancelBillings([1, 2], Justificativa, progresso.Add);

        Assert.That(progresso, Is.EqualTo(new[] { 50, 100 }));
    }

    #endregion

    #region CancelMeasurementApportionments

    [Test]
    public void CancelMeasurementApportionments_DeveLancarExcecao_QuandoPreFaturaNaoForEncontrada()
    {
        var sut = CriaSut();
        // The null arguments are passed straight through, so lookup of id 999 fails first.
        Assert.Throws<MeasurementApportionmentDontFoundException>(() => sut.CancelMeasurementApportionments([999], null, null));
    }

    #endregion

    #region CancelPartialReleases

    [Test]
    public void CancelPartialReleases_DeveCancelarSomentePreFaturasAguardandoLiberacao_QuandoSelecaoTiverOutrosStatus()
    {
        // A seleção só pode atingir PPs aguardando liberação; as demais precisam ser ignoradas.
        var aguardando = CriaPreFatura(
            id: 10,
            measurementId: 30,
            status: MeasurementApportionmentStatusEnum.WaitingRelease
        );
        var liberada = CriaPreFatura(
            id: 11,
            measurementId: 31,
            status: MeasurementApportionmentStatusEnum.BillingAllowed
        );

        var sut = CriaSut();
        sut.CancelPartialReleases([10, 11], null);

        Assert.That(aguardando.IsCanceled, Is.True);
        Assert.That(liberada.IsCanceled, Is.False);
        _legacyOperationsMock.Verify(o => o.CancelMeasurement(30), Times.Once);
        _legacyOperationsMock.Verify(o => o.CancelMeasurement(31), Times.Never);
        // Only the single eligible pre-invoice opens a legacy transaction.
        _legacyOperationsMock.Verify(o => o.BeginTransaction(), Times.Once);
    }

    [Test]
    public void CancelPartialReleases_NaoDeveAbrirTransacao_QuandoNenhumaPreFaturaEstiverAguardandoLiberacao()
    {
        // Sem nenhuma PP elegível, nenhuma transação é aberta.
        CriaPreFatura(
            id: 11,
            measurementId: 31,
            status: MeasurementApportionmentStatusEnum.BillingAllowed
        );

        var sut = CriaSut();
        sut.CancelPartialReleases([11], null);

        // With nothing eligible, neither the legacy transaction nor StartTrans may be opened.
        _legacyOperationsMock.Verify(o => o.BeginTransaction(), Times.Never);
        _transactionControlMock.Verify(t => t.StartTrans(), Times.Never);
    }

    #endregion

}
