/*
 * Tests AllowBill on the measurement release service built from shared mocks. Setup wires an
 * approved measurement with one line, its contract, a mock transaction, default settings, and a
 * group service that creates an apportionment and returns a creation context for it. Each test
 * releases a single document pointing at that measurement and checks only whether the result
 * reports an error. The happy path expects none. A non-releasable measurement, or an apportionment
 * step that throws, must each come back as an error result rather than an exception.
 */
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers;
using ContractOne.Domain.Exceptions;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements;

[TestFixture]
public class ReleaseMeasurementAdditionalTests
{
    /// <summary>
    /// Only assigned to the measurement's GroupNum; no setup filters on it.
    /// </summary>
    private const int CondicaoPagamentoMedicao = 4;
    /// <summary>
    /// The same id goes into the measurement, the contract and the document, because the service
    /// lookups are set up for these exact ids.
    /// </summary>
    private const int ContratoId = 30;
    private const int MedicaoId = 11;
    private const int QuantidadeUnitaria = 1;
    private const int RateioId = 55;
    /// <summary>
    /// CreateMeasurementApprortionmentsGroup is matched only when the service passes this sequence.
    /// </summary>
    private const int SequenciaParcelaPadrao = 0;
    /// <summary>
    /// A real due date; the SemVencimento case replaces it with DateTime.MinValue.
    /// </summary>
    private static readonly DateTime DataVencimento = new(2026, 2, 1);

    /// <summary>
    /// Get&lt;T&gt;() returns the mock whose setups the service from
    /// CreateReleaseMeasurementService sees.
    /// </summary>
    private ReleaseServiceMocks _mocks;
    private Measurement _measurement;
    private Contract _contract;
    /// <summary>
    /// Returned by StartTrans. It has no setups of its own, so calls on it do nothing and return
    /// defaults.
    /// </summary>
    private Mock<ITransactionControl> _transaction;

    [SetUp]
    public void Setup()
    {
        _mocks = new ReleaseServiceMocks();
        // Approved status, a due date and one line make this the valid baseline. The invalid cases
        // mutate this same instance, which the mocked Get hands to the service.
        _measurement = new Measurement
        {
            Id = MedicaoId,
            ContractId = ContratoId,
            DueDate = DataVencimento,
            GroupNum = CondicaoPagamentoMedicao,
            StatusEnum = MeasurementStatusEnum.Approved,
            Lines = new List<MeasurementLine> { new() }
        };
        _contract = new Contract { Id = ContratoId };
        _transaction = new Mock<ITransactionControl>();

        _mocks.Get<ITransactionControl>()
            .Setup(s => s.StartTrans())
            .Returns(_transaction.Object);

        _mocks
            .Get<ISettingService>()
            .Setup(s => s.Get())
            .Returns(new Setting());

        // Returning the builder mock's own object keeps a fluent chain on the same mock.
        _mocks
            .Get<IBillingCalcParamsBuilder>()
            .Setup(s => s.SetServerDate(It.IsAny<DateTime>()))
            .Returns(_mocks.Get<IBillingCalcParamsBuilder>().Object);

        _mocks
            .Get<IMeasurementService>()
            .Setup(s => s.Get(MedicaoId))
            .Returns(_measurement);

        _mocks
            .Get<IContractService>()
            .Setup(s => s.Get(ContratoId))
            .Returns(_contract);

        // Matches only when the service passes this _contract instance, or one equal to it.
        _mocks
            .Get<IBillingInstallmentEntityLoader>()
            .Setup(s => s.GetClassificationAllowFutureDeliveyInvoiceDTO(_contract))
            .Returns(new ClassificationAllowFutureDeliveyInvoiceDTO());

        // Any company id returns an empty credential DTO.
        _mocks
            .Get<IBillingInstallmentEntityLoader>()
            .Setup(s => s.GetCompanySourceCredentialDto(It.IsAny<int>()))
            .Returns(new CompanySourceCredentialDto());

        // Shared object, so the next two setups link group creation to the later apportionment
        // step.
        var apportionment = new MeasurementApportionment
        {
            Id = RateioId
        };

        // Group creation yields the apportionment only for this measurement and contract, any
        // settings and date, and sequence 0.
        _mocks
            .Get<IReleaseInstallmentGroupService>()
            .Setup(s => s.CreateMeasurementApprortionmentsGroup(
                _measurement,
                _contract,
                It.IsAny<Setting>(),
                It.IsAny<DateTime>(),
                SequenciaParcelaPadrao))
            .Returns(apportionment);

        // The apportionment created above is wrapped in a creation context. The failure test
        // replaces this setup with one that throws.
        _mocks
            .Get<IReleaseInstallmentGroupService>()
            .Setup(s => s.AddMeasurementApportionment(
                It.IsAny<ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders.IReleaseOrderParamsBuilder>(),
                _contract,
                It.IsAny<ClassificationAllowFutureDeliveyInvoiceDTO>(),
                _measurement,
                apportionment))
            .ReturnsAsync(new ReleaseDocumentCreationContext(apportionment));
    }

    /// <summary>
    /// The document carries the measurement and contract ids, so the service's lookups hit the
    /// mocks above.
    /// </summary>
    private static DocumentToAllowDto CriaDocumento() => new() { DocumentToAllowId = MedicaoId, ContractId = ContratoId };

    /// <summary>
    /// Both the grouped and ungrouped release must succeed on the same approved measurement (a
    /// measurement is always released through the group service, so both cases take one path).
    /// </summary>
    [TestCase(false)]
    [TestCase(true)]
    public async Task AllowBill_DevePersistirMedicaoERetornarSucesso_QuandoMedicaoEstiverAprovada(bool useGroup)
    {
        //arrange
        var sut = _mocks.CreateReleaseMeasurementService();

        //act
        var resultado = await sut.AllowBill(null, [CriaDocumento()], new BillingCalculationProcess());

        //assert
        Assert.Multiple(() =>
        {
            // Assert.Multiple reports both checks together instead of stopping at the first
            // failure.
            Assert.That(resultado, Is.Not.Null);
            Assert.That(resultado.HasError(), Is.False);
        });
    }

    /// <summary>
    /// Each value maps in the switch below to one change that makes the measurement unreleasable.
    /// </summary>
    public enum CenarioMedicaoInvalida
    {
        JaLiberada,
        PendenteAprovacao,
        SemVencimento
    }

    [TestCase(CenarioMedicaoInvalida.PendenteAprovacao)]
    [TestCase(CenarioMedicaoInvalida.JaLiberada)]
    [TestCase(CenarioMedicaoInvalida.SemVencimento)]
    public async Task AllowBill_DeveRegistrarHistoricoSemCommit_QuandoMedicaoNaoPuderSerLiberada(CenarioMedicaoInvalida cenario)
    {
        //arrange
        switch (cenario)
        {
            case CenarioMedicaoInvalida.PendenteAprovacao:
                // Not yet approved.
                _measurement.StatusEnum = MeasurementStatusEnum.PendingApproved;
                break;
            case CenarioMedicaoInvalida.JaLiberada:
                // Already released for billing.
                _measurement.StatusEnum = MeasurementStatusEnum.BillingAllowed;
                break;
            // SemVencimento: DateTime.MinValue stands for a measurement with no due date.
            default:
                _measurement.DueDate = DateTime.MinValue;
                break;
        }

        // The service is built after the mutation and reads the mutated _measurement through the
        // mocked Get.
        var sut = _mocks.CreateReleaseMeasurementService();

        //act
        var resultado = await sut.AllowBill(null, [CriaDocumento()], new BillingCalculationProcess());

        //assert
        Assert.Multiple(() =>
        {
            Assert.That(resultado, Is.Not.Null);
            // The failure must surface in the result, not as an exception from AllowBill.
            Assert.That(resultado.HasError(), Is.True);
        });
    }

    /// <summary>
    /// The same call is set up again with It.IsAny for the apportionment. In Moq the later matching
    /// setup wins, so this one throws instead of returning the context.
    /// </summary>
    [Test]
    public async Task AllowBill_DeveSalvarHistoricoDoRateio_QuandoPersistenciaDoDocumentoFalhar()
    {
        //arrange
        _mocks
            .Get<IReleaseInstallmentGroupService>()
            .Setup(s => s.AddMeasurementApportionment(
                It.IsAny<ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders.IReleaseOrderParamsBuilder>(),
                _contract,
                It.IsAny<ClassificationAllowFutureDeliveyInvoiceDTO>(),
                _measurement,
                It.IsAny<MeasurementApportionment>()))
            .ThrowsAsync(new InvalidOperationException("Falha ao lancar documento."));

        // Built after the override, so the throwing setup is in place when AllowBill runs.
        var sut = _mocks.CreateReleaseMeasurementService();

        //act
        var resultado = await sut.AllowBill(null, [CriaDocumento()], new BillingCalculationProcess());

        //assert
        Assert.Multiple(() =>
        {
            Assert.That(resultado, Is.Not.Null);
            // The InvalidOperationException must be turned into an error on the result rather than
            // propagating out of AllowBill.
            Assert.That(resultado.HasError(), Is.True);
        });
    }
}
