/*
 * Tests ContractClosingService.CloseContractAsync against Moq mocks of its seven collaborators.
 * Setup rebuilds every mock before each test and gives shared defaults: the transaction, the
 * company credentials and an empty close result. Each test picks settings through CriaSetting and
 * a contract through SetupContrato, runs ExecutaAsync, and then either expects an exception or
 * checks with Verify whether and how CloseLinkedSapOrdersAsync and Complete were called. Calls
 * that a test does not set up fall back to Moq's default values, so a pending disagreement reads
 * as false unless a test sets it.
 */
using System;
using System.Threading.Tasks;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Disagreement;
using ContractOne.Domain.Contracts.SapOrdersClose;
using ContractOne.Domain.Enums;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.SapOrdersClose
{
    [TestFixture]
    public partial class ContractClosingServiceTests
    {
        /// <summary>
        /// Shared by the calls, the fake contract and the Verify matchers, so every matcher that
        /// checks the contract id depends on this value.
        /// </summary>
        private const int ContractId = 1;
        private const int CompanyId = 7;

        private Mock<ISettingService> _settingServiceMock;
        private Mock<IContractService> _contractServiceMock;
        private Mock<IContractRepository> _contractRepositoryMock;
        private Mock<IDisagreementContractService> _disagreementContractServiceMock;
        private Mock<ICompanySourceService> _companySourceServiceMock;
        private Mock<IContractSapOrdersCloseService> _sapOrdersCloseServiceMock;
        private Mock<ITransactionControl> _transactionControlMock;

        /// <summary>
        /// Runs before each test, so setups and recorded calls from one test never carry into the
        /// next.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            _settingServiceMock = new Mock<ISettingService>();
            _contractServiceMock = new Mock<IContractService>();
            _contractRepositoryMock = new Mock<IContractRepository>();
            _disagreementContractServiceMock = new Mock<IDisagreementContractService>();
            _companySourceServiceMock = new Mock<ICompanySourceService>();
            _sapOrdersCloseServiceMock = new Mock<IContractSapOrdersCloseService>();
            _transactionControlMock = new Mock<ITransactionControl>();

            // StartTrans hands back the same mock, so calls to Complete on the returned
            // transaction are recorded on this mock and can be verified later.
            _transactionControlMock.Setup(t => t.StartTrans()).Returns(_transactionControlMock.Object);
            // Any company id gets the same credentials; the tests that close orders check that
            // exactly "user" and "pwd" reach CloseLinkedSapOrdersAsync.
            _companySourceServiceMock.Setup(c => c.GetCompanySourceCredentialDto(It.IsAny<int>()))
                .Returns(new CompanySourceCredentialDto
                {
                    ServiceLayerUserCredentials = new ServiceLayerUserCredentials("user", "pwd")
                });
            // Gives the closing call a non-null result, so awaiting it in the service never yields
            // null.
            _sapOrdersCloseServiceMock.Setup(c => c.CloseLinkedSapOrdersAsync(
                    It.IsAny<int>(), It.IsAny<SapOrderType>(),
                    It.IsAny<ServiceLayerUserCredentials>()))
                .ReturnsAsync(new ContractSapOrdersCloseResult());

        }

        /// <summary>
        /// Each call builds a new service from the current mocks, in the order the constructor
        /// expects.
        /// </summary>
        private ContractClosingService CreateSut() => new(
            _settingServiceMock.Object,
            _contractServiceMock.Object,
            _contractRepositoryMock.Object,
            _disagreementContractServiceMock.Object,
            _companySourceServiceMock.Object,
            _sapOrdersCloseServiceMock.Object,
            _transactionControlMock.Object);

        /// <summary>
        /// By default the Service Layer is on, both order-closing flags are off and contracts with
        /// a balance may be closed; CriaSetting(usaServiceLayer: false), for example, changes only
        /// the first value.
        /// </summary>
        private Setting CriaSetting(bool usaServiceLayer = true, bool fecharPedidosVenda = false, bool fecharPedidosCompra = false, bool encerrarComSaldo = true) => new()
        {
            UseServiceLayer = usaServiceLayer,
            CloseSalesOrdersWhenClosingContract = fecharPedidosVenda,
            ClosePurchaseOrdersWhenClosingContract = fecharPedidosCompra,
            CloseContractsWithBalance = encerrarComSaldo
        };

        /// <summary>
        /// Every test closes the same contract, ContractId.
        /// </summary>
        private Task<ContractSapOrdersCloseResult> ExecutaAsync() => CreateSut().CloseContractAsync(ContractId);

        [Test]
        public void DeveGerarErroQuandoHouverDistratoPendente()
        {
            // Only the settings and the disagreement check are set up here; the test expects the
            // service to throw before it loads the contract.
            _settingServiceMock.Setup(c => c.Get()).Returns(CriaSetting());
            _disagreementContractServiceMock.Setup(c => c.ExistDisagreementPendingOfAprovation(ContractId)).Returns(true);

            // NUnit's ThrowsAsync<Exception> requires the exact type Exception, so a derived
            // exception type would fail this test.
            Assert.ThrowsAsync<Exception>(() => ExecutaAsync());

            _contractServiceMock.Verify(c => c.Get(It.IsAny<int>()), Times.Never);
            _sapOrdersCloseServiceMock.Verify(c => c.CloseLinkedSapOrdersAsync(
                    It.IsAny<int>(), It.IsAny<SapOrderType>(),
                    It.IsAny<ServiceLayerUserCredentials>()),
                Times.Never);
        }

        [Test]
        public async Task NaoDeveFecharPedidosQuandoServiceLayerDesabilitada()
        {
            var setting = CriaSetting(usaServiceLayer: false);
            // The contract closes normally, so the test checks only that neither order result is
            // filled and that no order is closed.
            SetupContrato(ContractTypeEnum.Customer, setting, contractClosed: true);

            var result = await ExecutaAsync();

            Assert.That(result.SalesOrderResult, Is.Null);
            Assert.That(result.PurchaseOrderResult, Is.Null);
            _sapOrdersCloseServiceMock.Verify(c => c.CloseLinkedSapOrdersAsync(
                    It.IsAny<int>(), It.IsAny<SapOrderType>(),
                    It.IsAny<ServiceLayerUserCredentials>()),
                Times.Never);
        }

        [Test]
        public async Task NaoDeveFecharPedidosQuandoParametroDesabilitado()
        {
            // The Service Layer stays on by default, so only the two false flags should stop the
            // order closing.
            var setting = CriaSetting(fecharPedidosVenda: false, fecharPedidosCompra: false);
            SetupContrato(ContractTypeEnum.Customer, setting, contractClosed: true);

            await ExecutaAsync();

            _sapOrdersCloseServiceMock.Verify(c => c.CloseLinkedSapOrdersAsync(
                    It.IsAny<int>(), It.IsAny<SapOrderType>(),
                    It.IsAny<ServiceLayerUserCredentials>()),
                Times.Never);
        }

        [Test]
        public async Task DeveFecharPedidosDeVendaEEncerrarQuandoClienteComParametroESLAtivos()
        {
            // Both flags are on, but for a customer contract the test expects a single call with
            // SalesOrder.
            var setting = CriaSetting(fecharPedidosVenda: true, fecharPedidosCompra: true);
            SetupContrato(ContractTypeEnum.Customer, setting, contractClosed: true);
            _contractRepositoryMock.Setup(c => c.AllLinesFinalized(ContractId)).Returns(true);

            await ExecutaAsync();

            _sapOrdersCloseServiceMock.Verify(c => c.CloseLinkedSapOrdersAsync(
                It.Is<int>(d => d == ContractId), SapOrderType.SalesOrder,
                It.Is<ServiceLayerUserCredentials>(cred => cred.UserName == "user" && cred.Password == "pwd")),
                Times.Once);
        }

        [Test]
        public async Task DeveFecharPedidosDeCompraQuandoFornecedorComParametroESLAtivos()
        {
            var setting = CriaSetting(fecharPedidosVenda: true, fecharPedidosCompra: true);
            // Same settings as the customer test; a provider contract should close purchase orders
            // instead.
            SetupContrato(ContractTypeEnum.Provider, setting, contractClosed: true);
            _contractRepositoryMock.Setup(c => c.AllLinesFinalized(ContractId)).Returns(true);

            await ExecutaAsync();

            _sapOrdersCloseServiceMock.Verify(c => c.CloseLinkedSapOrdersAsync(
                It.Is<int>(d => d == ContractId), SapOrderType.PurchaseOrder,
                It.Is<ServiceLayerUserCredentials>(cred => cred.UserName == "user" && cred.Password == "pwd")),
                Times.Once);
        }

        [Test]
        public void DeveGerarErroQuandoSaldoEmAbertoEParametroAtivo()
        {
            // With closing under a balance forbidden and open lines reported, the test expects an
            // exception before any order is closed.
            var setting = CriaSetting(usaServiceLayer: true, fecharPedidosVenda: true, fecharPedidosCompra: false, encerrarComSaldo: false);
            SetupContrato(ContractTypeEnum.Customer, setting, contractClosed: true);
            _contractRepositoryMock.Setup(c => c.AllLinesFinalized(ContractId)).Returns(false);

            Assert.ThrowsAsync<Exception>(() => ExecutaAsync());
            _sapOrdersCloseServiceMock.Verify(c => c.CloseLinkedSapOrdersAsync(
                It.IsAny<int>(), It.IsAny<SapOrderType>(), It.IsAny<ServiceLayerUserCredentials>()), Times.Never);
        }

        [Test]
        public void DeveGerarErroQuandoContratoNaoForEncerrado()
        {
            var setting = CriaSetting(usaServiceLayer: true, fecharPedidosVenda: true, fecharPedidosCompra: false, encerrarComSaldo: true);
            // The contract stays Active after the close call, and the test expects an error and no
            // Complete on the transaction.
            SetupContrato(ContractTypeEnum.Customer, setting, contractClosed: false);

            Assert.ThrowsAsync<Exception>(async () => await ExecutaAsync());
            _transactionControlMock.Verify(t => t.Complete(), Times.Never);
        }

        /// <summary>
        /// Answers the settings and an active contract of the given type for ContractId; closing
        /// it (CloseContractIfNotPending) sets it Closed only when contractClosed is true.
        /// </summary>
        private void SetupContrato(ContractTypeEnum contractType, Setting setting, bool contractClosed)
        {
            // Starts Active; only the callback below can move it to Closed.
            var contract = new Contract
            {
                Id = ContractId,
                CompanyId = CompanyId,
                ContractTypeEnum = contractType,
                ContractStatusEnum = ContractStatusEnum.Active
            };

            _settingServiceMock.Setup(c => c.Get()).Returns(setting);
            _contractServiceMock.Setup(c => c.Get(ContractId)).Returns(contract);
            // It matches the exact contract and settings instances with any bool. The callback
            // changes the same object that Get returns, so the service sees the new status.
            _contractServiceMock
                .Setup(c => c.CloseContractIfNotPending(contract, setting, It.IsAny<bool>()))
                .Callback(() =>
                {
                    if (contractClosed)
                        contract.ContractStatusEnum = ContractStatusEnum.Closed;
                });
        }
    }
}
