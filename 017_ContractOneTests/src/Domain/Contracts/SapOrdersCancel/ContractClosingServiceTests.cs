/*
 * Tests ContractClosingService by building it over eight Moq mocks that are recreated before each
 * test. The tests then drive its two entry points, CloseContractAsync and
 * RequiresSapOrdersCancelConfirmation. SetupContrato returns the settings and one active contract
 * whose status changes only inside the mocked CloseContractIfNotPending callback, so a Closed
 * status afterwards proves that call ran. The default cancellation mock forces the lazy
 * credentials, so the number of calls to GetCompanySourceCredentialDto can be checked. The tests
 * check which order type is cancelled, whether the transaction completes, whether one contract log
 * is added, and that the pending-disagreement and open-balance checks throw before any order work.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.BaseLogEntities;
using ContractOne.Domain.BaseLogEntities.Enums;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLogs;
using ContractOne.Domain.Contracts.Disagreement;
using ContractOne.Domain.Contracts.SapOrdersCancel;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.SapOrdersCancel;

[TestFixture]
public partial class ContractClosingServiceTests
{
    /// <summary>
    /// ContractId is the single contract every test closes or queries.
    /// </summary>
    private const int ContractId = 1;
    /// <summary>
    /// CompanyId is put on that contract so the credential lookup can be verified against it in
    /// ExecutaCenarioDoisFluxosAsync.
    /// </summary>
    private const int CompanyId = 7;

    /// <summary>
    /// These fields are reassigned in Setup before every test, so no setup or Verify count carries
    /// over between tests; null! only silences nullable warnings until then.
    /// </summary>
    private Mock<ISettingService> _settingServiceMock = null!;
    private Mock<IContractService> _contractServiceMock = null!;
    private Mock<IContractRepository> _contractRepositoryMock = null!;
    private Mock<IDisagreementContractService> _disagreementContractServiceMock = null!;
    private Mock<ICompanySourceService> _companySourceServiceMock = null!;
    private Mock<IContractSapOrdersCancelService> _sapOrdersCancelServiceMock = null!;
    private Mock<ITransactionControl> _transactionControlMock = null!;
    private Mock<IBaseLogEntityService> _baseLogEntityServiceMock = null!;

    [SetUp]
    public void Setup()
    {
        _settingServiceMock = new Mock<ISettingService>();
        _contractServiceMock = new Mock<IContractService>();
        _contractRepositoryMock = new Mock<IContractRepository>();
        _disagreementContractServiceMock = new Mock<IDisagreementContractService>();
        _companySourceServiceMock = new Mock<ICompanySourceService>();
        _sapOrdersCancelServiceMock = new Mock<IContractSapOrdersCancelService>();
        _transactionControlMock = new Mock<ITransactionControl>();
        _baseLogEntityServiceMock = new Mock<IBaseLogEntityService>();

        // StartTrans returns the same mock, so Complete() called on whatever StartTrans hands back
        // is recorded on _transactionControlMock and can be verified.
        _transactionControlMock.Setup(t => t.StartTrans()).Returns(_transactionControlMock.Object);

        // Any company id gets a credential DTO, so the Service Layer path never fails for lack of
        // credentials; tests count these calls rather than inspect the values.
        _companySourceServiceMock
            .Setup(c => c.GetCompanySourceCredentialDto(It.IsAny<int>()))
            .Returns(new CompanySourceCredentialDto { ServiceLayerUserCredentials = new ServiceLayerUserCredentials("user", "pwd") });

        // The default cancellation accepts any contract and order type and reports nothing left
        // uncancelled.
        _sapOrdersCancelServiceMock
            .Setup(c => c.CancelLinkedSapOrdersAsync(It.IsAny<int>(), It.IsAny<SapOrderType>(), It.IsAny<Lazy<ServiceLayerUserCredentials>>()))
            .Returns<int, SapOrderType, Lazy<ServiceLayerUserCredentials>>((_, _, credentials) =>
            {
                // Reading Value runs the Lazy's factory, so a credential lookup deferred inside it
                // shows up in the mock's call count; ?. tolerates a null lazy.
                _ = credentials?.Value;
                return Task.FromResult(new ContractSapOrdersCancelResult());
            });
    }

    /// <summary>
    /// Builds a new service over the current mocks, so setups made earlier in a test are already in
    /// place when it runs.
    /// </summary>
    private ContractClosingService CreateSut()
    {
        return new ContractClosingService(
            _settingServiceMock.Object,
            _contractServiceMock.Object,
            _contractRepositoryMock.Object,
            _disagreementContractServiceMock.Object,
            _companySourceServiceMock.Object,
            _sapOrdersCancelServiceMock.Object,
            _transactionControlMock.Object,
            _baseLogEntityServiceMock.Object);
    }

    /// <summary>
    /// Defaults are Service Layer on, both order closings off, and closing with balance allowed;
    /// for example CriaSetting(true, true, false) turns on sales-order closing only.
    /// </summary>
    private Setting CriaSetting(bool usaServiceLayer = true, bool fecharPedidosVenda = false,
        bool fecharPedidosCompra = false, bool encerrarComSaldo = true)
    {
        return new Setting
        {
            UseServiceLayer = usaServiceLayer,
            CloseSalesOrdersWhenClosingContract = fecharPedidosVenda,
            ClosePurchaseOrdersWhenClosingContract = fecharPedidosCompra,
            CloseContractsWithBalance = encerrarComSaldo
        };
    }

    /// <summary>
    /// Closes ContractId, passing cancelaPedidos as the second argument, which is true unless a
    /// test passes false.
    /// </summary>
    private Task<ContractSapOrdersCancelResult> ExecutaAsync(bool cancelaPedidos = true)
        => CreateSut().CloseContractAsync(ContractId, cancelaPedidos);

    /// <summary>
    /// A customer contract (Customer) maps to sales orders, and a supplier contract (Provider)
    /// maps to purchase orders, with and without the Service Layer.
    /// </summary>
    [TestCase(true, ContractTypeEnum.Customer, SapOrderType.Sales)]
    [TestCase(false, ContractTypeEnum.Customer, SapOrderType.Sales)]
    [TestCase(true, ContractTypeEnum.Provider, SapOrderType.Purchase)]
    [TestCase(false, ContractTypeEnum.Provider, SapOrderType.Purchase)]
    public async Task DeveEncerrarContratoERetornarFalhasNosDoisFluxos(bool useServiceLayer, ContractTypeEnum type,
        SapOrderType orderType)
    {
        // Both order settings are on here, so the contract type alone decides the order type:
        // Customer pairs with Sales and Provider with Purchase, as the TestCases list them.
        await ExecutaCenarioDoisFluxosAsync(useServiceLayer, cancelaPedidos: true, type);
        VerificaEncerramentoEFechamento(orderType);
        VerificaLogGravado();
    }

    [Test]
    public void DeveGerarErroQuandoHouverDistratoPendente()
    {
        // The settings are stubbed so that the only reason to fail is the pending disagreement.
        _settingServiceMock.Setup(c => c.Get()).Returns(CriaSetting());
        _disagreementContractServiceMock.Setup(c => c.ExistDisagreementPendingOfAprovation(ContractId)).Returns(true);

        // The throw must come before the contract is loaded, before any cancellation, and before
        // any log is written.
        Assert.ThrowsAsync<Exception>(() => ExecutaAsync());
        _contractServiceMock.Verify(c => c.Get(It.IsAny<int>()), Times.Never);
        _sapOrdersCancelServiceMock.Verify(c => c.CancelLinkedSapOrdersAsync(It.IsAny<int>(), It.IsAny<SapOrderType>(), It.IsAny<Lazy<ServiceLayerUserCredentials>>()), Times.Never);
        VerificaLogNaoGravado();
    }

    [Test]
    public async Task DeveCancelarPedidosSemConsultarCredenciaisQuandoServiceLayerDesabilitada()
    {
        // The scenario defaults to a Provider contract, hence Purchase below; the scenario itself
        // asserts that no credentials are fetched while Service Layer is off.
        await ExecutaCenarioDoisFluxosAsync(useServiceLayer: false, cancelaPedidos: true);
        VerificaEncerramentoEFechamento(SapOrderType.Purchase);
    }

    [Test]
    public async Task NaoDeveFecharPedidosQuandoContratoJaEstiverEncerrado()
    {
        // Both order settings are on; the contract is set to Closed before the run, so no
        // cancellation is expected for a contract that is already closed.
        _settingServiceMock.Setup(c => c.Get()).Returns(CriaSetting(true, true, true));
        SetupContrato(ContractTypeEnum.Customer, _settingServiceMock.Object.Get(), true, ContractStatusEnum.Closed);
        // This changes the same Contract instance the mock returns, so the service sees Closed
        // when it loads it.
        _contractServiceMock.Object.Get(ContractId).ContractStatusEnum = ContractStatusEnum.Closed;

        await ExecutaAsync();
        _sapOrdersCancelServiceMock.Verify(c => c.CancelLinkedSapOrdersAsync(It.IsAny<int>(), It.IsAny<SapOrderType>(), It.IsAny<Lazy<ServiceLayerUserCredentials>>()), Times.Never);
    }

    [TestCase(true)]
    [TestCase(false)]
    public async Task NaoDeveFecharPedidosQuandoParametroDesabilitado(bool useSl)
    {
        // useSl picks both the contract type and the expected order type (true gives Provider and
        // Purchase, false gives Customer and Sales); with both order settings off, neither is
        // cancelled.
        var ent = useSl ? SapOrderType.Purchase : SapOrderType.Sales;
        _settingServiceMock.Setup(c => c.Get()).Returns(CriaSetting(useSl, false, false));
        SetupContrato(useSl ? ContractTypeEnum.Provider : ContractTypeEnum.Customer, _settingServiceMock.Object.Get(), true, ContractStatusEnum.Closed);
    
        await ExecutaAsync();
        _sapOrdersCancelServiceMock.Verify(c => c.CancelLinkedSapOrdersAsync(ContractId, ent, It.IsAny<Lazy<ServiceLayerUserCredentials>>()), Times.Never);
    }

    [Test]
    public async Task DeveFecharPedidosDeVendaEEncerrarQuandoClienteComParametroESLAtivos()
    {
        // Only sales-order closing is on, so a Customer contract gets exactly one Sales
        // cancellation.
        _settingServiceMock.Setup(c => c.Get()).Returns(CriaSetting(true, true, false));
        SetupContrato(ContractTypeEnum.Customer, _settingServiceMock.Object.Get());

        await ExecutaAsync();
        _sapOrdersCancelServiceMock.Verify(c => c.CancelLinkedSapOrdersAsync(ContractId, SapOrderType.Sales, It.IsAny<Lazy<ServiceLayerUserCredentials>>()), Times.Once);
    }

    [Test]
    public async Task DeveFecharPedidosDeCompraQuandoFornecedorComParametroESLAtivos()
    {
        // Only purchase-order closing is on, so a Provider contract gets exactly one Purchase
        // cancellation.
        _settingServiceMock.Setup(c => c.Get()).Returns(CriaSetting(true, false, true));
        SetupContrato(ContractTypeEnum.Provider, _settingServiceMock.Object.Get());

        await ExecutaAsync();
        _sapOrdersCancelServiceMock.Verify(c => c.CancelLinkedSapOrdersAsync(ContractId, SapOrderType.Purchase, It.IsAny<Lazy<ServiceLayerUserCredentials>>()), Times.Once);
    }

    [TestCase(true)]
    [TestCase(false)]
    public async Task NaoDeveFecharPedidosQuandoFornecedorComParametroDeCompraDesabilitado(bool useSl)
    {
        // Sales closing is on but purchase closing is off, so a Provider contract must not cancel
        // Purchase orders, with or without Service Layer.
        _settingServiceMock.Setup(c => c.Get()).Returns(CriaSetting(useSl, true, false));
        SetupContrato(ContractTypeEnum.Provider, _settingServiceMock.Object.Get(), true, ContractStatusEnum.Closed);

        await ExecutaAsync();
        _sapOrdersCancelServiceMock.Verify(c => c.CancelLinkedSapOrdersAsync(ContractId, SapOrderType.Purchase, It.IsAny<Lazy<ServiceLayerUserCredentials>>()), Times.Never);
    }

    [Test]
    public async Task DeveFecharPedidosQuandoEncerrarComSaldoDesabilitadoENaoHouverSaldoEmAberto()
    {
        // Closing with balance is disallowed, so the service consults AllLinesFinalized; returning
        // true lets the closing and the Sales cancellation go ahead.
        _settingServiceMock.Setup(c => c.Get()).Returns(CriaSetting(true, true, false, encerrarComSaldo: false));
        SetupContrato(ContractTypeEnum.Customer, _settingServiceMock.Object.Get());
        _contractRepositoryMock.Setup(c => c.AllLinesFinalized(ContractId)).Returns(true);

        await ExecutaAsync();
        _sapOrdersCancelServiceMock.Verify(c => c.CancelLinkedSapOrdersAsync(ContractId, SapOrderType.Sales, It.IsAny<Lazy<ServiceLayerUserCredentials>>()), Times.Once);
    }

    [Test]
    public void DeveGerarErroQuandoSaldoEmAbertoEParametroAtivo()
    {
        // Same settings, but the lines are not finalized; the message is compared with the same
        // template formatted with ContractId, and nothing may be cancelled or logged.
        var s = CriaSetting(true, true, false, encerrarComSaldo: false);
        SetupContrato(ContractTypeEnum.Customer, s, true, ContractStatusEnum.Closed);
        _contractRepositoryMock.Setup(c => c.AllLinesFinalized(ContractId)).Returns(false);

        var ex = Assert.ThrowsAsync<Exception>(() => ExecutaAsync())!;
        Assert.That(ex.Message, Is.EqualTo("O contrato {0} ainda possui saldo em aberto.".i18n(ContractId)));
        _sapOrdersCancelServiceMock.Verify(c => c.CancelLinkedSapOrdersAsync(It.IsAny<int>(), It.IsAny<SapOrderType>(), It.IsAny<Lazy<ServiceLayerUserCredentials>>()), Times.Never);
        VerificaLogNaoGravado();
    }

    [Test]
    public async Task NaoDeveValidarDocumentoPendenteQuandoContratoDeFornecedor()
    {
        // AllLinesFinalized is not set up, so the loose mock returns false; the run must still
        // succeed, so the open-balance check is expected not to block a Provider contract here.
        _settingServiceMock.Setup(c => c.Get()).Returns(CriaSetting(false, false, false, encerrarComSaldo: false));
        SetupContrato(ContractTypeEnum.Provider, _settingServiceMock.Object.Get());

        await ExecutaAsync();
        _sapOrdersCancelServiceMock.Verify(c => c.CancelLinkedSapOrdersAsync(It.IsAny<int>(),SapOrderType.Purchase,It.IsAny<Lazy<ServiceLayerUserCredentials>>()), Times.Never);
    }

    [Test]
    public void DeveGerarErroQuandoContratoNaoForEncerrado()
    {
        // contractClosed is false, so CloseContractIfNotPending leaves the status Active; the
        // service must throw, never complete the transaction, and write no log.
        var s = CriaSetting(fecharPedidosCompra: true, encerrarComSaldo: true);
        SetupContrato(ContractTypeEnum.Provider, s, false, ContractStatusEnum.Closed);

        Assert.ThrowsAsync<Exception>(() => ExecutaAsync());
        _transactionControlMock.Verify(t => t.Complete(), Times.Never);
        VerificaLogNaoGravado();
    }

    [Test]
    public async Task DeveGravarLogDoContratoEncerradoNaMesmaTransacaoDoEncerramento()
    {
        // Complete() sets this flag, and the log callback takes a snapshot of it together with the
        // contract status to record the order of the two steps.
        var transacaoConfirmada = false;
        _settingServiceMock.Setup(c => c.Get()).Returns(CriaSetting());
        SetupContrato(ContractTypeEnum.Customer, _settingServiceMock.Object.Get());
        // This is the same instance SetupContrato returns, so the callback reads its status as it
        // stands when the log is added.
        var contrato = _contractServiceMock.Object.Get(ContractId);
        var transacaoConfirmadaAntesDoLog = false;
        var statusNoMomentoDoLog = ContractStatusEnum.Active;

        _transactionControlMock
            .Setup(t => t.Complete())
            .Callback(() => transacaoConfirmada = true);
        _baseLogEntityServiceMock
            .Setup(s => s.Add<ContractLog, Contract>(It.IsAny<Contract>(), It.IsAny<BaseLogEntityAction>()))
            .Callback(() =>
            {
                // If Complete() has not run yet when the log is added, the log is written inside
                // the open closing transaction. If it were written after commit, this would be
                // true and the assertion below would fail.
                transacaoConfirmadaAntesDoLog = transacaoConfirmada;
                // The status must already be Closed at log time, so the status change precedes
                // the log within the transaction.
                statusNoMomentoDoLog = contrato.ContractStatusEnum;
            });

        await ExecutaAsync();

        Assert.That(transacaoConfirmadaAntesDoLog, Is.False);
        Assert.That(statusNoMomentoDoLog, Is.EqualTo(ContractStatusEnum.Closed));
        VerificaLogGravado();
    }

    [TestCase(ContractTypeEnum.Customer, true)]
    [TestCase(ContractTypeEnum.Provider, true)]
    [TestCase(ContractTypeEnum.Customer, false)]
    [TestCase(ContractTypeEnum.Provider, false)]
    public async Task DeveEncerrarSemCancelarPedidosQuandoUsuarioRespondeNao(ContractTypeEnum tipo, bool useServiceLayer)
    {
        // Both order settings are on, so only cancelaPedidos false keeps orders uncancelled; the
        // contract must still close, the transaction complete once, and the log be written once.
        _settingServiceMock.Setup(c => c.Get()).Returns(CriaSetting(useServiceLayer, true, true));
        var ent = tipo == ContractTypeEnum.Customer ? SapOrderType.Sales : SapOrderType.Purchase;
        SetupContrato(tipo, _settingServiceMock.Object.Get());

        await ExecutaAsync(cancelaPedidos: false);

        _sapOrdersCancelServiceMock.Verify(
            c => c.CancelLinkedSapOrdersAsync(ContractId, ent, It.IsAny<Lazy<ServiceLayerUserCredentials>>()),
            Times.Never);
        _transactionControlMock.Verify(t => t.Complete(), Times.Once);
        Assert.That(_contractServiceMock.Object.Get(ContractId).ContractStatusEnum, Is.EqualTo(ContractStatusEnum.Closed));
        VerificaLogGravado();
    }

    /// <summary>
    /// The confirmation query is synchronous and throws directly, so its failure tests use
    /// Assert.Throws rather than ThrowsAsync.
    /// </summary>
    private bool ExecutaVerificacao() => CreateSut().RequiresSapOrdersCancelConfirmation(ContractId);

    [TestCase(ContractTypeEnum.Customer, SapOrderType.Sales, true)]
    [TestCase(ContractTypeEnum.Customer, SapOrderType.Sales, false)]
    [TestCase(ContractTypeEnum.Provider, SapOrderType.Purchase, true)]
    [TestCase(ContractTypeEnum.Provider, SapOrderType.Purchase, false)]
    [TestCase(ContractTypeEnum.Customer, SapOrderType.Sales, true, false)]
    [TestCase(ContractTypeEnum.Customer, SapOrderType.Sales, false, false)]
    [TestCase(ContractTypeEnum.Provider, SapOrderType.Purchase, true, false)]
    [TestCase(ContractTypeEnum.Provider, SapOrderType.Purchase, false, false)]
    public void DeveSolicitarConfirmacaoSomenteQuandoHaPedidosACancelar(ContractTypeEnum tipo, SapOrderType orderType, bool possuiPedidos, bool useSl = true)
    {
        // Both order settings are on; the answer must equal what HasLinkedSapOrdersToCancel
        // reports for the type's order kind, with Service Layer on and off (fourth argument).
        SetupContrato(tipo, CriaSetting(useSl, true, true), status: ContractStatusEnum.Closed);
        _sapOrdersCancelServiceMock
            .Setup(c => c.HasLinkedSapOrdersToCancel(ContractId, orderType))
            .Returns(possuiPedidos);

        Assert.That(ExecutaVerificacao(), Is.EqualTo(possuiPedidos));
    }

    [TestCase(ContractTypeEnum.Customer)]
    [TestCase(ContractTypeEnum.Provider)]
    public void NaoDeveSolicitarConfirmacaoQuandoParametroDesabilitado(ContractTypeEnum tipo)
    {
        // With both order settings off, the answer is false and the cancellation service is never
        // asked whether any orders exist.
        SetupContrato(tipo, CriaSetting(fecharPedidosVenda: false, fecharPedidosCompra: false), status: ContractStatusEnum.Closed);

        Assert.That(ExecutaVerificacao(), Is.False);
        _sapOrdersCancelServiceMock.Verify(c => c.HasLinkedSapOrdersToCancel(It.IsAny<int>(), It.IsAny<SapOrderType>()), Times.Never);
    }

    [Test]
    public void DeveGerarErroAntesDeSolicitarConfirmacaoQuandoHouverDistratoPendente()
    {
        // Only the settings and the pending disagreement are stubbed; the error must be raised
        // before any order lookup, with the localized disagreement message.
        _settingServiceMock.Setup(c => c.Get()).Returns(CriaSetting(fecharPedidosVenda: true));
        _disagreementContractServiceMock
            .Setup(c => c.ExistDisagreementPendingOfAprovation(ContractId))
            .Returns(true);

        var ex = Assert.Throws<Exception>(() => ExecutaVerificacao())!;

        Assert.That(ex.Message, Is.EqualTo("Não é possível encerrar o contrato. Há distrato pendente de aprovação/correção".i18n()));
        _sapOrdersCancelServiceMock.Verify(c => c.HasLinkedSapOrdersToCancel(It.IsAny<int>(), It.IsAny<SapOrderType>()), Times.Never);
    }

    [Test]
    public void DeveGerarErroAntesDeSolicitarConfirmacaoQuandoSaldoEmAberto()
    {
        // Balance is disallowed and the lines are not finalized, so the open-balance error must
        // come before any order lookup.
        SetupContrato(
            ContractTypeEnum.Customer,
            CriaSetting(fecharPedidosVenda: true, encerrarComSaldo: false),
            status: ContractStatusEnum.Closed);
        _contractRepositoryMock.Setup(c => c.AllLinesFinalized(ContractId)).Returns(false);

        var ex = Assert.Throws<Exception>(() => ExecutaVerificacao())!;

        Assert.That(ex.Message, Is.EqualTo("O contrato {0} ainda possui saldo em aberto.".i18n(ContractId)));
        _sapOrdersCancelServiceMock.Verify(c => c.HasLinkedSapOrdersToCancel(It.IsAny<int>(), It.IsAny<SapOrderType>()), Times.Never);
    }

    [Test]
    public void DeveSolicitarConfirmacaoQuandoServiceLayerDesabilitadaEPedidoElegivel()
    {
        // Service Layer being off does not skip the check: Sales orders are queried exactly once
        // and that true is returned.
        SetupContrato(
            ContractTypeEnum.Customer,
            CriaSetting(usaServiceLayer: false, fecharPedidosVenda: true),
            status: ContractStatusEnum.Closed);
        _sapOrdersCancelServiceMock
            .Setup(c => c.HasLinkedSapOrdersToCancel(ContractId, SapOrderType.Sales))
            .Returns(true);

        Assert.That(ExecutaVerificacao(), Is.True);
        _sapOrdersCancelServiceMock.Verify(
            c => c.HasLinkedSapOrdersToCancel(ContractId, SapOrderType.Sales),
            Times.Once);
    }
    /// <summary>
    /// Answers the settings and an active contract of the given type for ContractId; closing it
    /// (CloseContractIfNotPending) sets it to status only when contractClosed is true.
    /// </summary>
    private void SetupContrato(ContractTypeEnum contractType, Setting setting, bool contractClosed = true,
        ContractStatusEnum status = ContractStatusEnum.Closed)
    {
        // The contract starts Active, so a Closed status afterwards can only come from the
        // callback below.
        var contract = new Contract
        {
            Id = ContractId,
            CompanyId = CompanyId,
            ContractTypeEnum = contractType,
            ContractStatusEnum = ContractStatusEnum.Active
        };

        // This also stubs the settings, so callers that pass a Setting directly still have the
        // service read that same object.
        _settingServiceMock.Setup(c => c.Get()).Returns(setting);
        _contractServiceMock.Setup(c => c.Get(ContractId)).Returns(contract);
        // The setup is keyed to this contract and setting with any bool, so the service must close
        // the loaded contract using the loaded settings for the callback to fire.
        _contractServiceMock
            .Setup(c => c.CloseContractIfNotPending(contract, setting, It.IsAny<bool>()))
            .Callback(() =>
            {
                // With contractClosed false the status stays Active, which is how
                // DeveGerarErroQuandoContratoNaoForEncerrado makes the closing fail.
                if (contractClosed)
                    contract.ContractStatusEnum = status;
            });
    }

    /// <summary>
    /// Both order settings on; the cancellation reports one order it could not cancel, which the
    /// closing must hand back while still closing the contract. The company's Service Layer
    /// credentials are read only on the Service Layer flow.
    /// </summary>
    private async Task ExecutaCenarioDoisFluxosAsync(bool useServiceLayer, bool cancelaPedidos,
        ContractTypeEnum type = ContractTypeEnum.Provider)
    {
        // The result records one order (100) that could not be cancelled; the closing must still
        // return it, as checked through HasOrdersNotCanceled.
        var falhas = new ContractSapOrdersCancelResult();
        falhas.AddOrderNotCanceled(100, "erro");
        _sapOrdersCancelServiceMock
            .Setup(c => c.CancelLinkedSapOrdersAsync(ContractId, It.IsAny<SapOrderType>(), It.IsAny<Lazy<ServiceLayerUserCredentials>>()))
            .Returns<int, SapOrderType, Lazy<ServiceLayerUserCredentials>>((_, _, credentials) =>
            {
                // As in Setup, forcing the lazy makes any deferred credential lookup countable.
                _ = credentials?.Value;
                return Task.FromResult(falhas);
            });
        // Both order settings are on, so cancellation depends only on the contract type and on
        // cancelaPedidos.
        SetupContrato(type, CriaSetting(useServiceLayer, true, true));

        var result = await ExecutaAsync(cancelaPedidos);

        Assert.That(result.HasOrdersNotCanceled, Is.True);
        // On the Service Layer path credentials are looked up once for the contract's CompanyId;
        // without it, never.
        _companySourceServiceMock.Verify(c => c.GetCompanySourceCredentialDto(CompanyId),
            useServiceLayer ? Times.Once() : Times.Never());
    }

    /// <summary>
    /// The orders of the given type were cancelled once, the contract ended closed and the
    /// closing transaction was completed.
    /// </summary>
    private void VerificaEncerramentoEFechamento(SapOrderType orderType)
    {
        // Verify counts cover the whole test, so exactly once rules out a repeated call or a
        // second order type for this contract.
        _sapOrdersCancelServiceMock.Verify(c => c.CancelLinkedSapOrdersAsync(ContractId, orderType, It.IsAny<Lazy<ServiceLayerUserCredentials>>()), Times.Once);
        Assert.That(_contractServiceMock.Object.Get(ContractId).ContractStatusEnum, Is.EqualTo(ContractStatusEnum.Closed));
        _transactionControlMock.Verify(t => t.Complete(), Times.Once);
    }

    /// <summary>
    /// Exactly one ContractLog is added for a Contract, whatever the action.
    /// </summary>
    private void VerificaLogGravado() =>
        _baseLogEntityServiceMock.Verify(s => s.Add<ContractLog, Contract>(It.IsAny<Contract>(), It.IsAny<BaseLogEntityAction>()), Times.Once);

    /// <summary>
    /// No ContractLog is added, which these tests expect whenever the closing throws.
    /// </summary>
    private void VerificaLogNaoGravado() =>
        _baseLogEntityServiceMock.Verify(s => s.Add<ContractLog, Contract>(It.IsAny<Contract>(), It.IsAny<BaseLogEntityAction>()), Times.Never);
}
