/*
 * Unit tests for the service that closes the SAP orders linked to a contract, using NUnit with Moq
 * mocks for the two repositories and the order closer. Sales orders come from measurement
 * apportionments and purchase orders from measurements. Each test stubs the list for contract 1
 * with entities built by the helper, optionally stubs the invoice lookup, runs the service once
 * and then checks three things: which closer calls were made, which entities were updated and
 * marked closed, and the HasOrdersWithInvoiceLinked flag. An invoice lookup returning 0 lets the
 * order be closed, while a nonzero entry blocks closing and sets the flag.
 */
using System.Threading.Tasks;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts.SapOrdersClose;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.SapOrdersClose
{
    [TestFixture]
    public class ContractSapOrdersCloseServiceTests
    {
        /// <summary>
        /// Order doc entries given to the helper; the verifications expect the closer to receive
        /// exactly these numbers.
        /// </summary>
        private const int SalesOrderDocEntry = 100;
        private const int PurchaseOrderDocEntry = 200;
        private const int InvoiceDocEntry = 999;
        /// <summary>
        /// Invoice lookup result under which the tested orders get closed, as opposed to
        /// InvoiceDocEntry, which blocks closing and sets the result flag.
        /// </summary>
        private const int NoInvoice = 0;

        /// <summary>
        /// Created once with the fixture instance rather than in Setup; it only builds credentials
        /// and test entities, so no per-test state is kept in it.
        /// </summary>
        private readonly ContractSapOrdersCloseHelper _helper = new ContractSapOrdersCloseHelper();
        /// <summary>
        /// These three mocks are rebuilt in Setup before every test, so the Times.Once and
        /// Times.Never checks count only calls made by the current test.
        /// </summary>
        private Moq.Mock<IMeasurementRepository> _measurementRepositoryMock;
        private Moq.Mock<IMeasurementApportionmentRepository> _measurementApportionmentRepositoryMock;
        private Moq.Mock<IContractSapOrderCloser> _orderCloserMock;

        [SetUp]
        public void Setup()
        {
            _measurementRepositoryMock = new Moq.Mock<IMeasurementRepository>();
            _measurementApportionmentRepositoryMock = new Moq.Mock<IMeasurementApportionmentRepository>();
            _orderCloserMock = new Moq.Mock<IContractSapOrderCloser>();

            // Makes every closer call return an already completed task whatever the arguments, so
            // the service's await finishes at once and tests only inspect which calls happened.
            _orderCloserMock
                .Setup(c => c.EnsureOrderClosedAsync(
                    Moq.It.IsAny<ServiceLayerUserCredentials>(),
                    Moq.It.IsAny<SapOrderType>(),
                    Moq.It.IsAny<int>()))
                .Returns(Task.CompletedTask);
        }

        /// <summary>
        /// Builds a new service around the current mocks; it must be called after Setup so it picks
        /// up that test's instances.
        /// </summary>
        private ContractSapOrdersCloseService CreateSut()
        {
            return new ContractSapOrdersCloseService(
                _measurementRepositoryMock.Object,
                _measurementApportionmentRepositoryMock.Object,
                _orderCloserMock.Object);
        }

        /// <summary>
        /// Stubs only contract id 1, the id ExecutaProcessoAsync always passes. Calling it with no
        /// arguments yields an empty list, which models a contract without apportionments.
        /// </summary>
        private void SetupRateios(params MeasurementApportionment[] rateios)
        {
            _measurementApportionmentRepositoryMock
                .Setup(c => c.GetByContractId(1))
                .Returns(new System.Collections.Generic.List<MeasurementApportionment>(rateios));
        }

        /// <summary>
        /// Same as SetupRateios but for measurements, the source used for purchase orders.
        /// </summary>
        private void SetupMedicoes(params Measurement[] medicoes)
        {
            _measurementRepositoryMock
                .Setup(c => c.GetByContractId(1))
                .Returns(new System.Collections.Generic.List<Measurement>(medicoes));
        }

        /// <summary>
        /// Runs the service once for contract 1 with helper-built credentials; the closer
        /// verifications accept any credentials.
        /// </summary>
        private Task<ContractSapOrdersCloseResult> ExecutaProcessoAsync(SapOrderType orderType)
        {
            return CreateSut().CloseLinkedSapOrdersAsync(
                contractId: 1,
                orderType: orderType,
                credentials: _helper.CriaCredenciais());
        }

        /// <summary>
        /// Checks the dispatch by order type: a sales order run reads apportionments once and never
        /// touches the measurement repository.
        /// </summary>
        [Test]
        public async Task DeveProcessarSomenteRateios_QuandoTipoForPedidoDeVenda()
        {
            SetupRateios();

            await ExecutaProcessoAsync(SapOrderType.SalesOrder);

            _measurementApportionmentRepositoryMock.Verify(
                c => c.GetByContractId(1),
                Moq.Times.Once);

            _measurementRepositoryMock.Verify(
                c => c.GetByContractId(Moq.It.IsAny<int>()),
                Moq.Times.Never);
        }

        [Test]
        public async Task DeveProcessarSomenteMedicoes_QuandoTipoForPedidoDeCompra()
        {
            SetupMedicoes();

            await ExecutaProcessoAsync(SapOrderType.PurchaseOrder);

            _measurementRepositoryMock.Verify(
                c => c.GetByContractId(1),
                Moq.Times.Once);

            _measurementApportionmentRepositoryMock.Verify(
                c => c.GetByContractId(Moq.It.IsAny<int>()),
                Moq.Times.Never);
        }

        /// <summary>
        /// With an empty apportionment list nothing is closed and the flag stays false, so an empty
        /// contract is not reported as having invoiced orders.
        /// </summary>
        [Test]
        public async Task NaoDeveChamarCloserQuandoContratoDeClienteNaoPossuiPedidoVinculado()
        {
            SetupRateios();

            var result = await ExecutaProcessoAsync(SapOrderType.SalesOrder);

            Assert.That(result.HasOrdersWithInvoiceLinked, Is.False);
            VerificarNenhumFechamento();
        }

        [Test]
        public async Task NaoDeveChamarCloserQuandoContratoDeFornecedorNaoPossuiPedidoVinculado()
        {
            SetupMedicoes();

            var result = await ExecutaProcessoAsync(SapOrderType.PurchaseOrder);

            Assert.That(result.HasOrdersWithInvoiceLinked, Is.False);
            VerificarNenhumFechamento();
        }

        /// <summary>
        /// A sales order doc entry of 0 counts as no linked order, so even an approved, uncancelled
        /// apportionment leads to no closer call.
        /// </summary>
        [Test]
        public async Task NaoDeveChamarCloserQuandoRateioNaoPossuiPedidoDeVendaVinculado()
        {
            var rateio = _helper.CriaRateioComPedidoDeVenda(
                salesOrderDocEntry: 0,
                statusPreFatura: PreInvoiceStatusEnum.Approved,
                cancelado: false);
            SetupRateios(rateio);

            await ExecutaProcessoAsync(SapOrderType.SalesOrder);

            VerificarNenhumFechamento();
        }

        /// <summary>
        /// Approved, not cancelled, entry 100 and an invoice lookup of 0 lead to these results: one
        /// closer call with SalesOrder and 100, one Update of the same apportionment, the entity
        /// reporting its sales order closed, and the flag staying false.
        /// </summary>
        [Test]
        public async Task DeveFecharPedidoDeVendaAbertoSemNotaFiscal()
        {
            var rateio = _helper.CriaRateioComPedidoDeVenda(
                salesOrderDocEntry: SalesOrderDocEntry,
                statusPreFatura: PreInvoiceStatusEnum.Approved,
                cancelado: false);
            SetupRateios(rateio);
            // For sales orders the invoice is looked up by apportionment Id, while the purchase
            // case looks it up by purchase order doc entry.
            _measurementApportionmentRepositoryMock
                .Setup(c => c.GetInvoiceLinkedOnMeasurementApportionment(rateio.Id))
                .Returns(NoInvoice);

            var result = await ExecutaProcessoAsync(SapOrderType.SalesOrder);

            _orderCloserMock.Verify(
                c => c.EnsureOrderClosedAsync(
                    Moq.It.IsAny<ServiceLayerUserCredentials>(),
                    SapOrderType.SalesOrder,
                    SalesOrderDocEntry),
                Moq.Times.Once);

            _measurementApportionmentRepositoryMock.Verify(
                c => c.Update(rateio),
                Moq.Times.Once);

            Assert.That(rateio.SalesOrderIsClosed(), Is.True);
            Assert.That(result.HasOrdersWithInvoiceLinked, Is.False);
        }

        /// <summary>
        /// Purchase counterpart of the sales order close test: entry 200 and an invoice lookup of 0
        /// give one closer call with PurchaseOrder and 200, one Update and the measurement marked
        /// closed.
        /// </summary>
        [Test]
        public async Task DeveFecharPedidoDeCompraAbertoSemNotaFiscal()
        {
            var medicao = _helper.CriaMedicaoComPedidoDeCompra(
                purchaseOrderDocEntry: PurchaseOrderDocEntry,
                statusPedido: MeasurementStatusInvoiceEnum.Approved,
                cancelada: false);
            SetupMedicoes(medicao);
            _measurementRepositoryMock
                .Setup(c => c.GetPurchaseInvoiceLinkedToPurchaseOrder(PurchaseOrderDocEntry))
                .Returns(NoInvoice);

            var result = await ExecutaProcessoAsync(SapOrderType.PurchaseOrder);

            _orderCloserMock.Verify(
                c => c.EnsureOrderClosedAsync(
                    Moq.It.IsAny<ServiceLayerUserCredentials>(),
                    SapOrderType.PurchaseOrder,
                    PurchaseOrderDocEntry),
                Moq.Times.Once);

            _measurementRepositoryMock.Verify(
                c => c.Update(medicao),
                Moq.Times.Once);

            Assert.That(medicao.PurchaseOrderIsClosed(), Is.True);
            Assert.That(result.HasOrdersWithInvoiceLinked, Is.False);
        }

        /// <summary>
        /// An invoice lookup of 999 blocks closing: the closer is not called and the result reports
        /// an order with a linked invoice.
        /// </summary>
        [Test]
        public async Task NaoDeveFecharPedidoDeVendaComNotaFiscalEmitida()
        {
            var rateio = _helper.CriaRateioComPedidoDeVenda(
                salesOrderDocEntry: SalesOrderDocEntry,
                statusPreFatura: PreInvoiceStatusEnum.Approved,
                cancelado: false);
            SetupRateios(rateio);
            _measurementApportionmentRepositoryMock
                .Setup(c => c.GetInvoiceLinkedOnMeasurementApportionment(rateio.Id))
                .Returns(InvoiceDocEntry);

            var result = await ExecutaProcessoAsync(SapOrderType.SalesOrder);

            VerificarNenhumFechamento();
            Assert.That(result.HasOrdersWithInvoiceLinked, Is.True);
        }

        /// <summary>
        /// Same rule for purchase orders, where the invoice is found by the purchase order doc
        /// entry 200.
        /// </summary>
        [Test]
        public async Task NaoDeveFecharPedidoDeCompraComNotaFiscalEmitida()
        {
            var medicao = _helper.CriaMedicaoComPedidoDeCompra(
                purchaseOrderDocEntry: PurchaseOrderDocEntry,
                statusPedido: MeasurementStatusInvoiceEnum.Approved,
                cancelada: false);
            SetupMedicoes(medicao);
            _measurementRepositoryMock
                .Setup(c => c.GetPurchaseInvoiceLinkedToPurchaseOrder(PurchaseOrderDocEntry))
                .Returns(InvoiceDocEntry);

            var result = await ExecutaProcessoAsync(SapOrderType.PurchaseOrder);

            VerificarNenhumFechamento();
            Assert.That(result.HasOrdersWithInvoiceLinked, Is.True);
        }

        /// <summary>
        /// A Closed status counts as already closed, so the closer is skipped; no invoice stub is
        /// needed because the check is never reached.
        /// </summary>
        [Test]
        public async Task NaoDeveChamarCloserParaRateioComStatusJaFechado()
        {
            var rateio = _helper.CriaRateioComPedidoDeVenda(
                salesOrderDocEntry: SalesOrderDocEntry,
                statusPreFatura: PreInvoiceStatusEnum.Closed,
                cancelado: false);
            SetupRateios(rateio);

            await ExecutaProcessoAsync(SapOrderType.SalesOrder);

            VerificarNenhumFechamento();
        }

        /// <summary>
        /// Measurement counterpart of the Closed status case: the closer is not called for a
        /// purchase order already marked Closed.
        /// </summary>
        [Test]
        public async Task NaoDeveChamarCloserParaMedicaoComStatusJaFechado()
        {
            var medicao = _helper.CriaMedicaoComPedidoDeCompra(
                purchaseOrderDocEntry: PurchaseOrderDocEntry,
                statusPedido: MeasurementStatusInvoiceEnum.Closed,
                cancelada: false);
            SetupMedicoes(medicao);

            await ExecutaProcessoAsync(SapOrderType.PurchaseOrder);

            VerificarNenhumFechamento();
        }

        /// <summary>
        /// A cancelled apportionment is skipped even though it is Approved and carries a valid
        /// sales order entry.
        /// </summary>
        [Test]
        public async Task DeveIgnorarRateioCancelado()
        {
            var rateio = _helper.CriaRateioComPedidoDeVenda(
                salesOrderDocEntry: SalesOrderDocEntry,
                statusPreFatura: PreInvoiceStatusEnum.Approved,
                cancelado: true);
            SetupRateios(rateio);

            await ExecutaProcessoAsync(SapOrderType.SalesOrder);

            VerificarNenhumFechamento();
        }

        /// <summary>
        /// A cancelled measurement is skipped the same way despite its approved purchase order.
        /// </summary>
        [Test]
        public async Task DeveIgnorarMedicaoCancelada()
        {
            var medicao = _helper.CriaMedicaoComPedidoDeCompra(
                purchaseOrderDocEntry: PurchaseOrderDocEntry,
                statusPedido: MeasurementStatusInvoiceEnum.Approved,
                cancelada: true);
            SetupMedicoes(medicao);

            await ExecutaProcessoAsync(SapOrderType.PurchaseOrder);

            VerificarNenhumFechamento();
        }

        /// <summary>
        /// Fails if the closer was called at all, with any credentials, order type or doc entry.
        /// </summary>
        private void VerificarNenhumFechamento()
        {
            _orderCloserMock.Verify(
                c => c.EnsureOrderClosedAsync(
                    Moq.It.IsAny<ServiceLayerUserCredentials>(),
                    Moq.It.IsAny<SapOrderType>(),
                    Moq.It.IsAny<int>()),
                Moq.Times.Never);
        }
    }
}
