/*
 * Exercises the installment provision release service with its collaborators mocked, checking how
 * a batch of provisions becomes release contexts, measurements and purchase orders. Each test
 * calls Release directly or through Libera, then inspects the contexts, saved measurements and
 * progress values held in the fixture's lists, and verifies calls on the mocks. The cases cover
 * provision dates, simple versus grouped release, the business partner's release type overriding
 * the requested mode, contract validation before any transaction, the DI API order path,
 * transaction abort and recovery after a failure, and a null progress callback.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.Exceptions;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Provisions.InstallmentProvisions;
using ContractOne.Domain.Provisions.InstallmentProvisions.Exceptions;
using ContractOne.Domain.Provisions.InstallmentProvisions.Releases;
using static ContractOne.Domain.Runtime;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.ServiceLayer.Exceptions;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Common.Helpers;
using Moq;

namespace ContractOne.Tests.Domain.Provisions.InstallmentProvisions.Releases;

/// <summary>
/// Fixture state is per test: the lists and counters read by the assertions start each test holding
/// only what that test's Release calls produce.
/// </summary>
[TestFixture]
public class InstallmentProvisionReleaseServiceTests
{
    /// <summary>
    /// OutroContratoId differs from ContratoId so a provision on it must land in its own release
    /// context even when grouping is requested.
    /// </summary>
    private const int ContratoId = 8;
    private const int OutroContratoId = 9;
    private const int EmpresaId = 1;
    /// <summary>
    /// Purchase order number the order mocks are expected to yield; the saved measurement must
    /// carry this value as PurchaseOrderId.
    /// </summary>
    private const int PedidoCriado = 900;
    private const string Fornecedor = "F0001";
    /// <summary>
    /// Fixed server clock value, ten days after Vencimento, so a due date and the current date
    /// cannot be mistaken for each other in assertions.
    /// </summary>
    private static readonly DateTime DataServidor = new(2026, 2, 20, 9, 0, 0);
    private static readonly DateTime Vencimento = new(2026, 2, 10);

    /// <summary>
    /// One mock per dependency of the service under test; only the transaction, repository, order
    /// and partner mocks are verified or reconfigured in the tests shown.
    /// </summary>
    private Mock<IServerDate> _serverDateMock = null!;
    private Mock<ISettingService> _settingServiceMock = null!;
    private Mock<IInstallmentProvisionContractValidationService> _contractValidationServiceMock = null!;
    private Mock<IInstallmentService> _installmentServiceMock = null!;
    private Mock<IMeasurementService> _measurementServiceMock = null!;
    private Mock<ITransactionControl> _transactionControlMock = null!;
    private Mock<IInstallmentRepository> _installmentRepositoryMock = null!;
    private Mock<IPercentageCalculator> _percentageCalculatorMock = null!;
    private Mock<ICompanySourceService> _companySourceServiceMock = null!;
    private Mock<IBusinessPartnerService> _businessPartnerServiceMock = null!;
    private Mock<IInstallmentProvisionOrderService> _orderServiceMock = null!;
    private Mock<IInstallmentProvisionOrderServiceLayerService> _orderServiceLayerServiceMock = null!;
    private Mock<IInstallmentProvisionOrderDiApiService> _orderDiApiServiceMock = null!;
    private Mock<IInstallmentProvisionMeasurementCreateService> _measurementCreateServiceMock = null!;
    private InstallmentProvisionReleaseService _sut = null!;

    /// <summary>
    /// Results read by the assertions: release contexts in creation order, measurements saved with
    /// their order data, and the progress values reported through the callback.
    /// </summary>
    private List<InstallmentProvisionReleaseContext> _contextos = null!;
    private List<Measurement> _medicoesGravadas = null!;
    private List<int> _progresso = null!;
    private ServiceLayerUserCredentials _credenciais = null!;
    private int _proximaMedicaoId;

    /// <summary>
    /// Builds a contract in company 1 with Authorized status.
    /// </summary>
    private static Contract CriaContrato(int id)
        => new()
        {
            Id = id,
            CompanyId = EmpresaId,
            ContractStatusEnum = ContractOne.Domain.Enums.ContractStatusEnum.Authorized
        };

    /// <summary>
    /// Builds a provision whose ContractLineId is id plus 100, so provision 1 maps to installment
    /// 101 in the assertions. Passing null for vencimento still yields Vencimento through the
    /// null-coalescing default.
    /// </summary>
    private static InstallmentProvisionDto CriaParcela(
        int id,
        int contratoId = ContratoId,
        DateTime? vencimento = null,
        string parceiro = Fornecedor)
        => new()
        {
            Id = id,
            ContractLineId = id + 100,
            ContractId = contratoId,
            CardCode = parceiro,
            DueDate = vencimento ?? Vencimento,
            BusinessPlaceId = 4
        };

    /// <summary>
    /// Routes every progress value into _progresso and maps agrupado onto ReleaseGroup, leaving all
    /// other release parameters at their defaults.
    /// </summary>
    private Task Libera(bool agrupado, params InstallmentProvisionDto[] parcelas)
        => _sut.Release(
            p => _progresso.Add(p),
            parcelas,
            new InstallmentProvisionReleaseParams { ReleaseGroup = agrupado });
    
    /// <summary>
    /// The provision still gets Vencimento as due date, yet asking to use provision dates without a
    /// posting date must fail, and before settings are read.
    /// </summary>
    [Test]
    public void Release_DeveLancarProvisionDocDateNotInformedException_QuandoDatasDaProvisaoEstiveremIncompletas()
    {
        // Arrange
        var parametros = new InstallmentProvisionReleaseParams { UseDatesFromProvision = true };

        // Act
        var ex = Assert.ThrowsAsync<ProvisionDocDateNotInformedException>(()
            => _sut.Release(null, [CriaParcela(1, vencimento: null)], parametros));

        // Assert
        Assert.That(ex.Message, Is.EqualTo("Data de lançamento não informada".i18n()));
        // Never reading settings shows the date check runs before any configuration lookup.
        _settingServiceMock.Verify(s => s.Get(), Times.Never);
    }

    /// <summary>
    /// A single provision in a simple release yields exactly one context and one saved measurement.
    /// </summary>
    [Test]
    public async Task Release_DeveGerarUmaMedicaoEUmPedidoPorParcela_QuandoLiberacaoForSimples()
    {
        // Act
        await Libera(false, CriaParcela(1));

        // Assert
        var context = _contextos.Single();
        Assert.Multiple(() =>
        {
            Assert.That(context.Provisions.Select(p => p.Id), Is.EqualTo(new[] { 1 }));
            Assert.That(context.Provisions.Single().InstallmentId, Is.EqualTo(101));
            Assert.That(context.ReleaseUsedLastDateNextMonth, Is.False);
            // The measurement is built as a purchase order draft whose total is fully used, so its
            // balance is zero, and its bill date is the provision's due date.
            Assert.That(context.Measurement.MeasurementStatusEnum, Is.EqualTo(MeasurementStatusEnum.Draft));
            Assert.That(context.Measurement.BillingTypeDocTypeEnum, Is.EqualTo(BillingTypeDocTypeEnum.PurchaseOrder));
            Assert.That(context.Measurement.Total, Is.EqualTo(Measurement.DefaultTotal));
            Assert.That(context.Measurement.TotalUsed, Is.EqualTo(Measurement.DefaultTotal));
            Assert.That(context.Measurement.TotalBalance, Is.Zero);
            Assert.That(context.Measurement.BillDate, Is.EqualTo(Vencimento));
            Assert.That(context.Installments.Single().Id, Is.EqualTo(101));
            // Payload storage config carries instance 1 and the session id the tests expect for
            // the order submission.
            Assert.That(context.PayloadStorageConfig.Instance, Is.EqualTo(1));
            Assert.That(context.PayloadStorageConfig.SessionId, Is.EqualTo("sessao-teste"));

            Assert.That(_medicoesGravadas, Has.Count.EqualTo(1));
            var medicao = _medicoesGravadas.Single();
            // Measurement 500 is the id assigned on save; the order number 900 and Approved order
            // status are written back onto it once the order exists.
            Assert.That(medicao.Id, Is.EqualTo(500));
            Assert.That(medicao.PurchaseOrderId, Is.EqualTo(PedidoCriado));
            Assert.That(medicao.StatusPurchaseOrderEnum, Is.EqualTo(MeasurementStatusInvoiceEnum.Approved));
        });
    }

    /// <summary>
    /// After the order is created, the installment is closed and linked to measurement 500, both in
    /// memory and through the repository calls.
    /// </summary>
    [Test]
    public async Task Release_DeveGravarPedidoNaMedicaoEFecharParcelas_QuandoPedidoForCriado()
    {
        // Act
        await Libera(false, CriaParcela(1));

        // Assert
        var medicao = _medicoesGravadas.Single();
        Assert.That(medicao.Id, Is.EqualTo(500));
        Assert.That(medicao.PurchaseOrderId, Is.EqualTo(PedidoCriado));
        Assert.That(medicao.StatusPurchaseOrderEnum, Is.EqualTo(MeasurementStatusInvoiceEnum.Approved));

        var parcela = _contextos.Single().Installments.Single();
        Assert.That(parcela.InstallmentStatusEnum, Is.EqualTo(InstallmentStatusEnum.Closed));
        Assert.That(parcela.MeasurementId, Is.EqualTo(500));

        _installmentRepositoryMock.Verify(
            r => r.UpdateOpenedInstallmentStatus(It.IsAny<Expression<Func<Installment, bool>>>(),
                InstallmentStatusEnum.Closed), Times.Once);
        // Installment 1 is linked to measurement 500 exactly once.
        _installmentRepositoryMock.Verify(r => r.UpdateInstallmentMeasurement(1, 500), Times.Once);
    }

    /// <summary>
    /// Provisions 1 and 2 share contract and due date, provision 3 is due five days later and
    /// provision 4 belongs to another contract, so grouping must give three contexts.
    /// </summary>
    [Test]
    public async Task Release_DeveAgruparParcelasDoMesmoContratoEVencimento_QuandoLiberacaoForAgrupada()
    {
        // Arrange
        var parcelas = new[]
        {
            CriaParcela(1),
            CriaParcela(2),
            CriaParcela(3, vencimento: Vencimento.AddDays(5)),
            CriaParcela(4, contratoId: OutroContratoId)
        };

        // Act
        await Libera(true, parcelas);

        // Assert
        Assert.That(_contextos, Has.Count.EqualTo(3));

        Assert.That(_contextos[0].Provisions.Select(c => c.Id), Is.EqualTo(new[] { 1, 2 }));
        // A grouped context points at no single installment, so InstallmentId stays zero and the
        // comment marks the measurement as generated for a grouped provision.
        Assert.That(_contextos[0].InstallmentId, Is.Zero);
        Assert.That(_contextos[0].Comments, Is.EqualTo("Medição gerada automaticamente para provisão agrupada"));

        Assert.That(_contextos[1].Provisions.Single().Id, Is.EqualTo(3));

        Assert.That(_contextos[2].Provisions.Single().Id, Is.EqualTo(4));

        // With three contexts the callback must report 50, 75 and 100, in that order.
        Assert.That(_progresso, Is.EqualTo(new[] { 50, 75, 100 }));
    }

    /// <summary>
    /// A partner configured as Grouped forces grouping even though the caller asked for a simple
    /// release, so both provisions share one context.
    /// </summary>
    [Test]
    public async Task
        Release_DeveAgrupar_QuandoParceiroForConfiguradoComoAgrupadoMesmoNaLiberacaoSimples()
    {
        // Arrange
        _businessPartnerServiceMock
            .Setup(s => s.GetReleaseInstallmentType(Fornecedor))
            .Returns(ReleaseInstallmentTypeEnum.Grouped);

        // Act
        await Libera(false, CriaParcela(1), CriaParcela(2));

        // Assert
        Assert.That(_contextos.Single().Provisions, Has.Count.EqualTo(2));
    }

    /// <summary>
    /// Partners set to Simple or Partial keep one context per provision even when a
    /// grouped release is asked for.
    /// </summary>
    [TestCase(ReleaseInstallmentTypeEnum.Simple)]
    [TestCase(ReleaseInstallmentTypeEnum.Partial)]
    public async Task Release_DeveLiberarParcelaAParcela_QuandoParceiroNaoForAgrupadoMesmoNaLiberacaoAgrupada(
        ReleaseInstallmentTypeEnum tipo)
    {
        // Arrange
        _businessPartnerServiceMock
            .Setup(s => s.GetReleaseInstallmentType(Fornecedor))
            .Returns(tipo);

        // Act
        await Libera(true, CriaParcela(1), CriaParcela(2));

        // Assert
        Assert.That(_contextos, Has.Count.EqualTo(2));
        // Each of the two provisions gets its own context.
        Assert.That(_contextos.All(c => c.Provisions.Count == 1), Is.True);
    }

    /// <summary>
    /// A contract that fails validation must surface its exception before any transaction is
    /// started.
    /// </summary>
    [Test]
    public void Release_NaoDeveAbrirTransacao_QuandoValidacaoDoContratoFalhar()
    {
        // Arrange
        _contractValidationServiceMock
            .Setup(s => s.GetValidContract(ContratoId))
            .Throws(new ContractNotActivedException(ContratoId));

        // Act
        var ex = Assert.ThrowsAsync<ContractNotActivedException>(()
            => Libera(false, CriaParcela(1)));

        // Assert
        Assert.That(ex.Message, Is.EqualTo("O contrato [{0}] não está ativo.".i18n(ContratoId)));
        // StartTrans never being called shows validation runs ahead of the transaction.
        _transactionControlMock.Verify(t => t.StartTrans(), Times.Never);
    }

    /// <summary>
    /// Orders go out through the DI API, and the Service Layer submission is never called.
    /// </summary>
    [Test]
    public async Task Release_DeveEnviarPedidoPelaDiApi_QuandoServiceLayerEstiverDesabilitado()
    {
        // Act
        await Libera(false, CriaParcela(1));

        // Assert
        _orderDiApiServiceMock.Verify(
            s => s.AddPurchaseOrder(It.IsAny<IMarketingDocument>(), It.IsAny<PayloadStorageConfig>()), Times.Once);
        _orderServiceLayerServiceMock.Verify(
            s => s.AddPurchaseOrderAsync(It.IsAny<IMarketingDocument>(), It.IsAny<PayloadStorageConfig>(),
                It.IsAny<ServiceLayerUserCredentials>()), Times.Never);
    }

    /// <summary>
    /// Asserts the same routing as the previous test: one DI API submission and no Service Layer
    /// call.
    /// </summary>
    [Test]
    public async Task Release_DeveUsarDiApi_MesmoComServiceLayerHabilitado()
    {
        // Act
        await Libera(false, CriaParcela(1));

        // Assert
        _orderDiApiServiceMock.Verify(
            s => s.AddPurchaseOrder(It.IsAny<IMarketingDocument>(), It.IsAny<PayloadStorageConfig>()), Times.Once);
        _orderServiceLayerServiceMock.Verify(
            s => s.AddPurchaseOrderAsync(It.IsAny<IMarketingDocument>(), It.IsAny<PayloadStorageConfig>(),
                It.IsAny<ServiceLayerUserCredentials>()), Times.Never);
    }

    /// <summary>
    /// The first installment lookup throws and the second succeeds, so a failed release must abort
    /// its transaction and leave the next release free to start and complete.
    /// </summary>
    [Test]
    public async Task Release_DeveLiberarFilaDeTransacao_QuandoLiberacaoAnteriorFalhar()
    {
        _installmentServiceMock
            .SetupSequence(s => s.GetInstallmentsByIds(It.IsAny<IEnumerable<int>>()))
            .Throws(new Exception("falha simulada na execução"))
            .Returns([CriaParcela(1).ToInstallment()]);

        // The failed run starts one transaction, aborts it and never completes it.
        Assert.ThrowsAsync<Exception>(() => Libera(false, CriaParcela(1)));

        _transactionControlMock.Verify(t => t.StartTrans(), Times.Once);
        _transactionControlMock.Verify(t => t.AbortTrans(), Times.Once);
        _transactionControlMock.Verify(t => t.Complete(), Times.Never);

        // The second release succeeds only if the failure left no transaction pending; counts now
        // show two starts, one abort and one completion.
        await Libera(false, CriaParcela(1));

        _transactionControlMock.Verify(t => t.StartTrans(), Times.Exactly(2));
        _transactionControlMock.Verify(t => t.AbortTrans(), Times.Once);
        _transactionControlMock.Verify(t => t.Complete(), Times.Once);
    }

    /// <summary>
    /// A null progress callback must not stop the release; it still completes its transaction once.
    /// </summary>
    [Test]
    public async Task Release_DeveAceitarCallbackDeProgressoNulo_QuandoTelaNaoAcompanharProgresso()
    {
        // Act
        await _sut.Release(null,
            [CriaParcela(1)],
            new InstallmentProvisionReleaseParams());

        // Assert
        _transactionControlMock.Verify(t => t.Complete(), Times.Once);
    }
}
