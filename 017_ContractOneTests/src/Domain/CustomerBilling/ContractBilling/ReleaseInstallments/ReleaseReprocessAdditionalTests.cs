/*
 * Tests the reprocess path of installment release. Each DocumentToAllowDto carries an
 * apportionment id in DocumentToAllowId, and AllowBilling runs over those entries with mocked
 * services behind it. Setup builds one linked graph: apportionment 11 points to measurement 20,
 * contract 30 and installment 40. In that graph the measurement and apportionment wait for release
 * and the installment is closed, so each test changes one state to steer the outcome. Tests read
 * result.result as the error list and check which saver, DI API or SL, received the document.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseReprocess;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.TransactionNotifications;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

[TestFixture]
public class ReleaseReprocessAdditionalTests
{
    /// <summary>
    /// These are rebuilt before every test by [SetUp]. The service mocks return these same
    /// instances, so a state change made inside a test is exactly what the service reads.
    /// </summary>
    private ReleaseServiceMocks _mocks = null!;
    private Measurement _measurement = null!;
    private MeasurementApportionment _apportionment = null!;
    private Installment _installment = null!;
    /// <summary>
    /// This mock is handed back by StartTrans, so the service gets a distinct, non-null transaction
    /// object without any calls on it being configured.
    /// </summary>
    private Mock<ITransactionControl> _transaction = null!;

    /// <summary>
    /// A fixed server date keeps the date that reaches the calc params builder the same on every
    /// run.
    /// </summary>
    private static readonly DateTime DataServidor = new(2026, 1, 1);

    /// <summary>
    /// These ids tie the graph together: the apportionment references MedicaoId, ContratoId and
    /// ParcelaId, and each lookup below is set up for exactly these values, so any other id misses
    /// the setup.
    /// </summary>
    private const int ContratoId = 30;
    private const int MedicaoId = 20;
    private const int RateioId = 11;
    private const int ParcelaId = 40;
    private const int QuantidadeUnitaria = 1;
    private const int ProgressoConcluido = 100;

    [SetUp]
    public void Setup()
    {
        _mocks = new ReleaseServiceMocks();

        _measurement = new Measurement
        {
            Id = MedicaoId,
            Lines = [new MeasurementLine()]
        };
        // Waiting for release is the valid measurement state here; the invalid-status test moves
        // it to billing allowed to force an error entry.
        _measurement.SetWaitingRelease();

        _apportionment = new MeasurementApportionment
        {
            Id = RateioId,
            MeasurementId = MedicaoId,
            ContractId = ContratoId,
            InstallmentId = ParcelaId
        };
        // Reprocessing needs the apportionment to be waiting for release as well.
        _apportionment.SetStatusWaitingRelease();

        _installment = new Installment { Id = ParcelaId };
        // A closed installment is the valid state; the invalid-status test reopens it as its
        // second failing case.
        _installment.SetClose();

        _transaction = new Mock<ITransactionControl>();
        _mocks.Get<ITransactionControl>()
            .Setup(s => s.StartTrans())
            .Returns(_transaction.Object);

        _mocks.Get<ISettingService>()
            .Setup(s => s.Get())
            .Returns(new Setting());

        _mocks.Get<IServerDate>()
            .Setup(s => s.GetServerDate())
            .Returns(DataServidor);

        // SetServerDate returns the builder mock itself, so fluent chains that keep calling the
        // builder stay on the same mock.
        _mocks.Get<IBillingCalcParamsBuilder>()
            .Setup(s => s.SetServerDate(It.IsAny<DateTime>()))
            .Returns(_mocks.Get<IBillingCalcParamsBuilder>().Object);

        // This lookup is what connects DocumentToAllowId 11 to the rest of the graph.
        _mocks.Get<IMeasurementApportionmentService>()
            .Setup(s => s.Get(RateioId))
            .Returns(_apportionment);

        _mocks.Get<IMeasurementService>()
            .Setup(s => s.Get(MedicaoId))
            .Returns(_measurement);

        _mocks.Get<IContractService>()
            .Setup(s => s.Get(ContratoId))
            .Returns(new Contract { Id = ContratoId, ContractStatusEnum = ContractStatusEnum.Active });

        // Both loader calls return empty DTOs for any argument, so the later steps receive
        // non-null objects whatever contract or id they pass.
        _mocks.Get<IBillingInstallmentEntityLoader>()
            .Setup(s => s.GetClassificationAllowFutureDeliveyInvoiceDTO(It.IsAny<Contract>()))
            .Returns(new ClassificationAllowFutureDeliveyInvoiceDTO());

        _mocks.Get<IBillingInstallmentEntityLoader>()
            .Setup(s => s.GetCompanySourceCredentialDto(It.IsAny<int>()))
            .Returns(new CompanySourceCredentialDto());

        _mocks.Get<IInstallmentService>()
            .Setup(s => s.Get(ParcelaId))
            .Returns(_installment);

        // One document instance is shared by the simple and group creators. Both save setups below
        // match this exact instance, so a document from any other source would not hit them.
        var document = new Mock<IMarketingDocument>().Object;
        _mocks.Get<IReleaseOrderSimpleService>()
            .Setup(s => s.CreateMarketingDocument(It.IsAny<IReleaseOrderParams>(), _installment))
            .Returns(document);
        _mocks.Get<IReleaseOrderGroupService>()
            .Setup(s => s.CreateMarketingDocument(It.IsAny<IReleaseOrderParams>()))
            .Returns(document);

        // Both savers return the same empty result for the same document and apportionment. The DI
        // API save is synchronous, while the SL save is async and takes extra credentials.
        var authorizationResult = new ProcessAuthorizationAlternativeReturn();
        _mocks.Get<IReleaseOrderDiApiService>()
            .Setup(s => s.SaveDocumentAndUpdateMeasurementApportionment(
                document, It.IsAny<PayloadStorageConfig>(), _apportionment))
            .Returns(authorizationResult);
        _mocks.Get<IReleaseOrderSlService>()
            .Setup(s => s.SaveDocumentAndUpdateMeasurementApportionment(
                document, It.IsAny<PayloadStorageConfig>(), _apportionment, It.IsAny<ContractOne.Domain.ServiceLayer.ValueObjects.ServiceLayerUserCredentials>()))
            .ReturnsAsync(authorizationResult);
    }

    [Test]
    public async Task AllowBilling_DeveRetornarRespostaVazia_QuandoListaDeDocumentosForVazia()
    {
        // The service gets an empty document list. The test expects an empty result and no
        // CleanLists call, so an empty list must not reach the loader's list handling.
        var service = _mocks.CreateReleaseInstallmentReprocessService();

        var result = await service.AllowBilling(null, [], new BillingCalculationProcess());

        Assert.That(result.result, Is.Empty);
        _mocks.Get<IBillingInstallmentEntityLoader>().Verify(s => s.CleanLists(), Times.Never);
    }

    /// <summary>
    /// Cases are (group, serviceLayer). An apportionment with lines is sent as a grouped order,
    /// one without as a simple order. With the setting's UseServiceLayer on, the save goes through
    /// the SL service, otherwise through the DI API.
    /// </summary>
    [TestCase(false, false)]
    [TestCase(false, true)]
    [TestCase(true, false)]
    [TestCase(true, true)]
    public async Task AllowBilling_DeveReprocessarDocumento_QuandoRateioEMedicaoAguardaremLiberacao(
        bool group,
        bool serviceLayer)
    {
        // This replaces the fixture's setting, since the later Setup for the same call is the one
        // Moq uses, and it picks the save channel per case.
        _mocks.Get<ISettingService>()
            .Setup(s => s.Get())
            .Returns(new Setting { UseServiceLayer = serviceLayer });
        // Giving the apportionment one line routes it to the group creator, whose
        // CreateMarketingDocument takes only the params.
        if (group)
            _apportionment.Lines = [new ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines.MeasurementApportionmentLine()];

        var service = _mocks.CreateReleaseInstallmentReprocessService();
        var allowDocuments = new[]
        {
            new DocumentToAllowDto
            {
                // DocumentToAllowId holds the apportionment id, which the apportionment service
                // mock resolves.
                DocumentToAllowId = RateioId,
                ContractId = ContratoId
            }
        };

        var result = await service.AllowBilling(null, allowDocuments, new BillingCalculationProcess());

        // An empty result means no error entry in any of the four combinations.
        Assert.That(result.result, Is.Empty);

        // Only the chosen channel is verified for exactly one save; the other channel is not
        // checked here.
        if (serviceLayer)
        {
            _mocks.Get<IReleaseOrderSlService>().Verify(
                s => s.SaveDocumentAndUpdateMeasurementApportionment(
                    It.IsAny<IMarketingDocument>(),
                    It.IsAny<PayloadStorageConfig>(),
                    _apportionment,
                    It.IsAny<ContractOne.Domain.ServiceLayer.ValueObjects.ServiceLayerUserCredentials>()),
                Times.Once);
            return;
        }

        _mocks.Get<IReleaseOrderDiApiService>().Verify(
            s => s.SaveDocumentAndUpdateMeasurementApportionment(
                It.IsAny<IMarketingDocument>(),
                It.IsAny<PayloadStorageConfig>(),
                _apportionment),
            Times.Once);
    }

    [TestCase(true)]
    [TestCase(false)]
    public async Task AllowBilling_DeveRegistrarErroSemSalvarDocumento_QuandoStatusForInvalido(bool invalidMeasurement)
    {
        // One case invalidates the measurement and the other the installment, while the
        // apportionment stays waiting for release in both.
        if (invalidMeasurement)
        {
            _measurement.SetBillingAllowed();
        }
        else
        {
            _installment.SetOpen();
        }

        var service = _mocks.CreateReleaseInstallmentReprocessService();
        var allowDocuments = new[]
        {
            new DocumentToAllowDto
            {
                DocumentToAllowId = RateioId,
                ContractId = ContratoId
            }
        };

        var result = await service.AllowBilling(null, allowDocuments, new BillingCalculationProcess());

        // The single invalid document yields exactly one entry, and the DI API save must not run
        // for it.
        Assert.That(result.result, Has.Count.EqualTo(1));
        _mocks.Get<IReleaseOrderDiApiService>().Verify(
            s => s.SaveDocumentAndUpdateMeasurementApportionment(
                It.IsAny<IMarketingDocument>(),
                It.IsAny<PayloadStorageConfig>(),
                _apportionment),
            Times.Never);
    }

    [Test]
    public async Task AllowBilling_NaoDeveReprocessar_QuandoRateioJaEstiverLiberado()
    {
        // The apportionment is released before the service runs, so it is no longer waiting for
        // release: the service skips it (no error entry) and sends nothing.
        _apportionment.SetStatusBillingAllowed();

        var service = _mocks.CreateReleaseInstallmentReprocessService();
        // ContractId is left at its default here. The test still expects an empty result and no
        // save, because the apportionment status alone decides the skip.
        var allowDocuments = new[]
        {
            new DocumentToAllowDto { DocumentToAllowId = RateioId }
        };

        var result = await service.AllowBilling(null, allowDocuments, new BillingCalculationProcess());

        Assert.That(result.result, Is.Empty);
        _mocks.Get<IReleaseOrderDiApiService>().Verify(
            s => s.SaveDocumentAndUpdateMeasurementApportionment(
                It.IsAny<IMarketingDocument>(),
                It.IsAny<PayloadStorageConfig>(),
                _apportionment),
            Times.Never);
    }
}
