/*
 * NUnit tests for the release installment group service, built by ReleaseServiceMocks, whose Moq
 * mocks are fetched by interface through Get<T> and set up before the service is called. One test
 * checks that a Brazilian company with order document series enabled gets an exception naming the
 * company. Another maps four invalid measurement and apportionment setups to four exception types.
 * A third checks that AllowBill with no documents returns an empty result without touching
 * settings or the entity loader. The first test flips the process-wide flag behind
 * Verify.IsBrCompany and puts it back in a finally block.
 */
using System.Runtime.CompilerServices;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Common.Verifications;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.Classifications.DTOs;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers;
using Moq;
using NUnit.Framework;
using ContractOne.Domain.Settings.DocumentNumberSeries.Exceptions;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

[TestFixture]
public class ReleaseGroupAdditionalTests
{
    /// <summary>
    /// ContratoId and LinhaContratoId must match the arguments in the GetEffectiveApportionments
    /// setups; any other pair gets Moq's default return instead of the prepared list.
    /// </summary>
    private const int ContratoId = 7;
    private const int LinhaContratoId = 2;
    private const int PrimeiraFilialId = 1;
    private const int SegundaFilialId = 2;
    private const int PrimeiraParcelaId = 11;
    private const int ProgressoConcluido = 100;
    private const int QuantidadeDocumentosAgrupados = 2;
    private const int QuantidadeGrupoUnico = 1;
    private const int QuantidadeGruposPorVencimento = 2;
    private const int QuantidadeUnitaria = 1;
    private const int SegundaParcelaId = 12;
    private const int SerieDocumento = 19;
    private const int UtilizacaoId = 9;
    /// <summary>
    /// Each measurement line carries this value.
    /// </summary>
    private static readonly decimal ValorMedido = 10m;
    private static readonly decimal ValorMedidoPositivo = 1m;
    /// <summary>
    /// Passed as the server date, but the apportionment setups match any DateTime, so its value
    /// doesn't affect which apportionments come back.
    /// </summary>
    private static readonly DateTime DataServidor = new(2026, 1, 1);
    private static readonly DateTime DataSegundoVencimento = new(2026, 1, 2);

    /// <summary>
    /// NonParallelizable because Verify.SetIsBrCompany changes state shared by the whole test run,
    /// and a parallel test could read the temporary true value.
    /// </summary>
    [Test, NonParallelizable]
    public void CreateMeasurementApprortionmentsGroup_DeveInformarEmpresa_QuandoSerieNaoEstiverConfiguradaNoBrasil()
    {
        var mocks = new ReleaseServiceMocks();
        var sut = mocks.CreateReleaseInstallmentGroupService();

        var measurement = new Measurement
        {
            Lines = [new MeasurementLine { ContractLineId = LinhaContratoId, MeasurementValue = ValorMedido }]
        };

        // A single apportionment can't differ in partner or branch, so the grouping checks pass
        // and execution reaches the document series check.
        mocks.Get<IApportionmentService>()
            .Setup(s => s.GetEffectiveApportionments(ContratoId, LinhaContratoId, It.IsAny<DateTime>()))
            .Returns([new Apportionment { CardCode = "C1" }]);
        mocks.Get<IMeasurementApportionmentLineService>()
            .Setup(s => s.CreateMeasurementApportionmentLineToAllow(
                measurement, It.IsAny<MeasurementLine>(), It.IsAny<Apportionment>(), It.IsAny<Setting>()))
            .Returns(new MeasurementApportionmentLine());
        // Any company id resolves to this source, so the name asserted below comes from here
        // whatever id the service passes.
        mocks.Get<ICompanySourceService>().Setup(s => s.Get(It.IsAny<int>())).Returns(new CompanySource { CompanyName = "Empresa de teste" });

        // Saved so the finally block can put back whatever value was active before this test.
        var previousIsBr = Verify.IsBrCompany();
        Verify.SetIsBrCompany(true);

        try
        {
            // UseDocNumberSerieWhenAllowOrder is true and the Setting sets no series, so the group
            // creation is expected to fail with this exception type.
            var result = Assert.Throws<OrderDocumentNumberSerieNotConfiguredException>(() =>
                sut.CreateMeasurementApprortionmentsGroup(measurement, new Contract { Id = ContratoId }, new Setting { UseDocNumberSerieWhenAllowOrder = true }, DataServidor, 0));

            Assert.That(result.Message, Does.Contain("Empresa de teste"));
        }
        finally
        {
            // Runs even when the assertion fails, so later tests don't inherit the Brazilian
            // company flag.
            Verify.SetIsBrCompany(previousIsBr);
        }
    }

    /// <summary>
    /// One case per value of CenarioRateioInvalido; the switch further down picks the exception
    /// each case must raise.
    /// </summary>
    [TestCase(ReleaseGroupAdditionalTests.CenarioRateioInvalido.SemLinhasMedidas)]
    [TestCase(ReleaseGroupAdditionalTests.CenarioRateioInvalido.SemRateioEfetivo)]
    [TestCase(ReleaseGroupAdditionalTests.CenarioRateioInvalido.ParceirosDistintos)]
    [TestCase(ReleaseGroupAdditionalTests.CenarioRateioInvalido.FiliaisDistintas)]
    public void CreateMeasurementApprortionmentsGroup_DeveRejeitarRateiosIncompativeis_QuandoDadosForemInvalidos(
      ReleaseGroupAdditionalTests.CenarioRateioInvalido cenario)
    {
        // Arrange
        var mocks = new ReleaseServiceMocks();
        var sut = mocks.CreateReleaseInstallmentGroupService();

        var measurement = new Measurement();

        // SemLinhasMedidas is the only case that leaves the measurement with no lines.
        if (cenario != ReleaseGroupAdditionalTests.CenarioRateioInvalido.SemLinhasMedidas)
        {
            measurement.Lines.Add(new MeasurementLine { ContractLineId = LinhaContratoId, MeasurementValue = ValorMedido });
        }

        // Left empty for SemRateioEfetivo, so the lookup for the one line returns no
        // apportionments.
        var apportionments = new List<Apportionment>();

        if (cenario is ReleaseGroupAdditionalTests.CenarioRateioInvalido.ParceirosDistintos or ReleaseGroupAdditionalTests.CenarioRateioInvalido.FiliaisDistintas)

        {
            // The second apportionment differs from this one in exactly one field: the partner
            // code for ParceirosDistintos, the branch id for FiliaisDistintas.
            apportionments.Add(new Apportionment { CardCode = "C1", CompanyId = PrimeiraFilialId });

            apportionments.Add(new Apportionment
            {
                CardCode = cenario == ReleaseGroupAdditionalTests.CenarioRateioInvalido.ParceirosDistintos ? "C2" : "C1",
                CompanyId = cenario == ReleaseGroupAdditionalTests.CenarioRateioInvalido.FiliaisDistintas ? SegundaFilialId : PrimeiraFilialId
            });
        }
        mocks.Get<IApportionmentService>()
            .Setup(s => s.GetEffectiveApportionments(ContratoId, LinhaContratoId, It.IsAny<DateTime>()))
            .Returns(apportionments);

        // Returns an empty line for any measurement line and apportionment, so building lines
        // never fails and only the validation outcome is tested.
        mocks.Get<IMeasurementApportionmentLineService>()
            .Setup(s => s.CreateMeasurementApportionmentLineToAllow(
                measurement, It.IsAny<MeasurementLine>(), It.IsAny<Apportionment>(), It.IsAny<Setting>()))
            .Returns(new MeasurementApportionmentLine());

        // Act
        TestDelegate action = () =>
            sut.CreateMeasurementApprortionmentsGroup(measurement, new Contract { Id = ContratoId }, new Setting(), DataServidor, 0);

        // The discard arm covers FiliaisDistintas, the only value not listed, so adding a scenario
        // without an arm here would make it expect the branch exception.
        var expectedException = cenario switch
        {
            ReleaseGroupAdditionalTests.CenarioRateioInvalido.SemLinhasMedidas
                => typeof(ApportionmentNotFoundException),
            ReleaseGroupAdditionalTests.CenarioRateioInvalido.SemRateioEfetivo
                => typeof(ApportionmentDoesntFoundToContractException),
            ReleaseGroupAdditionalTests.CenarioRateioInvalido.ParceirosDistintos
                => typeof(GroupedBillingNotAllowedForDistinctPartnersException),
            _ => typeof(GroupedBillingNotAllowedForDistinctBranchesException)
        };

        // Assert
        Assert.Throws(expectedException, action);
    }

    [Test]
    public async Task AllowBill_DeveRetornarRespostaVazia_QuandoListaDeDocumentosForVazia()
    {
        // Arrange
        var mocks = new ReleaseServiceMocks();
        var sut = mocks.CreateReleaseInstallmentGroupService();
        // An empty array, not null: the test covers the no-documents path with a valid collection.
        var allowDocuments = Array.Empty<DocumentToAllowDto>();

        // Act
        var result = await sut.AllowBill(null, allowDocuments, new BillingCalculationProcess());

        // Assert
        Assert.That(result.result, Is.Empty);
        // VerifyNoOtherCalls fails if the service made any call on these mocks, proving the empty
        // input returns before settings or installments are loaded.
        mocks.Get<ISettingService>().VerifyNoOtherCalls();
        mocks.Get<IBillingInstallmentEntityLoader>().VerifyNoOtherCalls();
    }

    public enum CenarioCriacaoPedido
    {
        FaturamentoSemPedido = 0,
        ClassificacaoSemPedido = 1,
        CriarPedido = 2,
    }

    /// <summary>
    /// Values used by the TestCase attributes above.
    /// </summary>
    public enum CenarioRateioInvalido
    {
        SemLinhasMedidas = 0,
        SemRateioEfetivo = 1,
        ParceirosDistintos = 2,
        FiliaisDistintas = 3,
    }
}
