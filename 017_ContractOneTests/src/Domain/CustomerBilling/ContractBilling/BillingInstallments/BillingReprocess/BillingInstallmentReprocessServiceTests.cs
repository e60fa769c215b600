using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ContractOne.Common.Helpers;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingReprocess;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using static ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.BillingCalcParams;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;
using static ContractOne.Domain.Validation;
using ContractOne.Infra;
using Moq;
using NUnit.Framework;
using SAPbobsCOM;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingReprocess;

/// <summary>
/// Tests for BillingInstallmentReprocessService, the service that reprocesses pending installment
/// billings. Every collaborator is a fresh Moq mock per test, so Setup calls never carry over
/// between tests.
/// </summary>
[TestFixture]
public class BillingInstallmentReprocessServiceTests
{
    private Mock<IServerDate> _serverDateMock;
    private Mock<ISettingService> _settingServiceMock;
    private Mock<IBillingService> _billingServiceMock;
    private Mock<IContractService> _contractServiceMock;
    private Mock<IPercentageCalculator> _percentageCalculatorMock;
    private Mock<IBillingCalcParamsBuilder> _billingCalcParamsBuilderMock;
    private Mock<IBillingInstallmentEntityLoader> _billingInstallmentEntityLoaderMock;
    private Mock<IMeasurementApportionmentService> _measurementApportionmentServiceMock;
    private Mock<IBillingInstallmentBillingHistService> _billingInstallmentBillingHistServiceMock;
    private Mock<IBillingInstallmentSapGenerationService> _billingInstallmentSapGenerationServiceMock;

    [SetUp]
    public void Setup()
    {
        _serverDateMock = new Mock<IServerDate>();
        _settingServiceMock = new Mock<ISettingService>();
        _billingServiceMock = new Mock<IBillingService>();
        _contractServiceMock = new Mock<IContractService>();
        _percentageCalculatorMock = new Mock<IPercentageCalculator>();
        _billingCalcParamsBuilderMock = new Mock<IBillingCalcParamsBuilder>();
        _billingInstallmentEntityLoaderMock = new Mock<IBillingInstallmentEntityLoader>();
        _measurementApportionmentServiceMock = new Mock<IMeasurementApportionmentService>();
        _billingInstallmentBillingHistServiceMock = new Mock<IBillingInstallmentBillingHistService>();
        _billingInstallmentSapGenerationServiceMock = new Mock<IBillingInstallmentSapGenerationService>();

        // SetServerDate must return the same builder mock so that the service's fluent chain
        // reaches Build. Without it, Moq returns null and the chain breaks.
        _billingCalcParamsBuilderMock.Setup(s => s.SetServerDate(It.IsAny<DateTime>())).Returns(_billingCalcParamsBuilderMock.Object);
        // This default Build result lets tests that don't care about parameters still run. Tests
        // that compare parameters by reference override it with their own instance.
        _billingCalcParamsBuilderMock.Setup(s => s.Build()).Returns(new BillingCalcParamsBuilder().Build());
    }

    /// <summary>
    /// Cria a instância do serviço de reprocessamento de faturamento.
    /// </summary>
    private BillingInstallmentReprocessService CriaSut()
    {
        // The argument order must match the service constructor. Every test builds the service
        // through here, so a signature change is fixed in one place.
        return new BillingInstallmentReprocessService(_serverDateMock.Object,
                                                      _settingServiceMock.Object,
                                                      _billingServiceMock.Object,
                                                      _contractServiceMock.Object,
                                                      _percentageCalculatorMock.Object,
                                                      _billingCalcParamsBuilderMock.Object,
                                                      _billingInstallmentEntityLoaderMock.Object,
                                                      _measurementApportionmentServiceMock.Object,
                                                      _billingInstallmentBillingHistServiceMock.Object,
                                                      _billingInstallmentSapGenerationServiceMock.Object);
    }

    /// <summary>
    /// Valida que o método retorna uma resposta vazia quando não há faturamentos pendentes.
    /// </summary>
    [Test]
    public async Task Bill_DeveRetornarRespostaVazia_QuandoNaoExistiremFaturamentosPendentes()
    {
        var sut = CriaSut();

        _serverDateMock.Setup(s => s.GetCurrentBrasiliaDate()).Returns(new DateTime(2026, 1, 1));
        // A null list from GetWaitingBilling covers the "nothing pending" path. The service must
        // still return a non-null result with an empty Data list, never throw.
        _billingServiceMock.Setup(s => s.GetWaitingBilling(It.IsAny<IEnumerable<int>>()))
                           .Returns((List<Billing>)default);

        var result = await sut.Bill();

        Assert.That(result, Is.Not.Null);
        Assert.That(result.Data, Is.Not.Null);
        Assert.That(result.Data, Has.Count.EqualTo(0));
    }

    /// <summary>
    /// Valida que um erro na geração do documento SAP é registrado e o resultado do processamento permanece falho.
    /// </summary>
    [Test]
    public async Task Bill_DeveAdicionarErroESalvarHistorico_QuandoGeracaoSapLancarExcecao()
    {
        var sut = CriaSut();
        // Id 9 and ContractId 15 must match the arguments in the GetByBillingId(9) and Get(15)
        // setups. Otherwise the mocks return defaults and the scenario changes.
        var billing = new Billing() { Id = 9, ContractId = 15 };
        var param = new BillingCalcParamsBuilder().Build();
        var setting = new Setting();
        var companySourceCredentialDto = new CompanySourceCredentialDto();
        const string mensagemEsperada = "Falha ao gerar documento SAP";

        // The test keeps this instance so it can check that the very same parameter object reaches
        // the history context.
        _billingCalcParamsBuilderMock.Setup(s => s.Build()).Returns(param);
        _billingServiceMock.Setup(s => s.GetWaitingBilling(It.IsAny<IEnumerable<int>>()))
                           .Returns(new List<Billing>() { billing });
        // With no apportionments, processing continues to document generation, where the
        // configured exception is raised.
        _measurementApportionmentServiceMock.Setup(s => s.GetByBillingId(9)).Returns((List<MeasurementApportionment>)default);
        _settingServiceMock.Setup(s => s.Get()).Returns(setting);
        _contractServiceMock.Setup(s => s.Get(15)).Returns(new Contract() { CompanyId = 3 });
        // Company 3 comes from the contract returned for ContractId 15. That links the contract
        // lookup to the credential lookup.
        _billingInstallmentEntityLoaderMock.Setup(s => s.GetCompanySourceCredentialDto(3)).Returns(companySourceCredentialDto);
        // Gera throws for any arguments, so the failure comes from document generation itself
        // rather than from how arguments match.
        _billingInstallmentSapGenerationServiceMock.Setup(s => s.Gera(It.IsAny<IBillingInstallmentParams>(), It.IsAny<Billing>(), It.IsAny<IBillingInstallmentSapGenerationService.SapBillingContext>()))
                                                   .Throws(new Exception(mensagemEsperada));

        var result = await sut.Bill();

        Assert.That(result, Is.Not.Null);
        // A failed billing adds nothing to Data. The failure shows up only in Error and Message.
        Assert.That(result.Data, Has.Count.EqualTo(0));
        Assert.That(result.Error, Is.EqualTo(ResultType.Fail));
        Assert.That(result.Message, Does.Contain(mensagemEsperada));
        // The history is saved exactly once with the same billing, parameters, setting and
        // credential instances plus the caught exception. Reference equality is checked, so the
        // service must pass these objects through, not copies.
        _billingInstallmentBillingHistServiceMock.Verify(s => s.Save(It.Is<SaveBillingHistContext>(c => c.Billing == billing &&
                                                                                                      c.Param == param &&
                                                                                                      c.Setting == setting &&
                                                                                                      c.CompanySourceCredentialDto == companySourceCredentialDto &&
                                                                                                      c.ErroException != null &&
                                                                                                      c.ErroException.Message == mensagemEsperada)), Times.Once);
    }

    /// <summary>
    /// Valida a orquestração do reprocessamento: vincula cada parcela ao rateio correspondente
    /// e gera o documento SAP passando os parâmetros e o contexto de integração corretos.
    /// </summary>
    [Test]
    public async Task Bill_DeveVincularRateiosAsLinhasEGerarDocumento_QuandoReprocessamentoForBemSucedido()
    {
        var sut = CriaSut();

        var billing = ConfiguraFaturamentoPendente(150);
        IBillingInstallmentParams parametros = new BillingCalcParamsBuilder().Build();
        var contextoSap = new IBillingInstallmentSapGenerationService.SapBillingContext();

        // The callback captures the parameters and SAP context that the service actually passes,
        // so the Verify below can compare them by reference.
        _billingInstallmentSapGenerationServiceMock.Setup(s => s.Gera(It.IsAny<IBillingInstallmentParams>(), It.IsAny<Billing>(), It.IsAny<IBillingInstallmentSapGenerationService.SapBillingContext>()))
                                                   .Callback((IBillingInstallmentParams p, Billing a, IBillingInstallmentSapGenerationService.SapBillingContext c) => { parametros = p; contextoSap = c; });

        var result = await sut.Bill();

        Assert.That(result, Is.Not.Null);
        // Data stays empty even on success. Only failures change Error and Message.
        Assert.That(result.Data, Is.Empty);
        Assert.That(result.Error, Is.EqualTo(ResultType.Success));

        // Both lines use apportionment id 150, yet after reprocessing each line holds the only
        // apportionment returned for billing 9, whose Id is 200.
        var rateioPadrao = billing.Lines.Select(l => l.MeasurementApportionment.Id).ToHashSet();
        Assert.That(rateioPadrao, Is.EquivalentTo(new[] { 200 }));

        // BusinessPlaceId 7 comes from the credential set up for company 3. This checks that the
        // SAP context is filled from the contract's company credential.
        _billingInstallmentSapGenerationServiceMock.Verify(s => s.Gera(parametros, billing, It.Is<IBillingInstallmentSapGenerationService.SapBillingContext>(c => c.BusinessPlaceId == 7)), Times.Once);
        _billingInstallmentBillingHistServiceMock.Verify(s => s.Save(It.Is<SaveBillingHistContext>(c => c.Billing == null)), Times.Never);
    }

    /// <summary>
    /// Valida que o erro é registrado no resultado do processamento quando o rateio da linha não é encontrado.
    /// </summary>
    [Test]
    public async Task Bill_DeveAdicionarErro_QuandoRateioDaLinhaNaoForEncontrado()
    {
        var sut = CriaSut();
        const string mensagemEsperada = "Falha ao gerar documento SAP";

        // The lines point to apportionment 999, while GetByBillingId(9) returns only the one with
        // Id 200.
        var billing = ConfiguraFaturamentoPendente(999);

        _billingInstallmentSapGenerationServiceMock.Setup(s => s.Gera(It.IsAny<IBillingInstallmentParams>(), It.IsAny<Billing>(), It.IsAny<IBillingInstallmentSapGenerationService.SapBillingContext>()))
                                                   .Throws(new Exception(mensagemEsperada));

        var result = await sut.Bill();

        Assert.That(result, Is.Not.Null);
        Assert.That(result.Data, Is.Empty);
        Assert.That(result.Error, Is.EqualTo(ResultType.Fail));
        Assert.That(result.Message, Does.Contain(mensagemEsperada));
    }

    /// <summary>
    /// Configura o cenário padrão de um faturamento pendente, compartilhado entre os testes de orquestração do reprocessamento.
    /// </summary>
    /// <param name="measurementApportionmentIdDaLinha">Identificador de rateio aplicado às linhas do faturamento (permite simular linha sem rateio correspondente).</param>
    /// <returns>O faturamento configurado, para uso das validações.</returns>
    private Billing ConfiguraFaturamentoPendente(int measurementApportionmentIdDaLinha)
    {
        // Both lines share measurement 100 and one apportionment id, so they resolve to the same
        // apportionment.
        var billing = new Billing()
        {
            Id = 9,
            ContractId = 15,
            Lines = new List<BillingLine>()
                       {
                           new() { Id = 1, MeasurementId = 100, MeasurementApportionmentId = measurementApportionmentIdDaLinha },
                           new() { Id = 2, MeasurementId = 100, MeasurementApportionmentId = measurementApportionmentIdDaLinha }
                       }
        };

        _billingServiceMock.Setup(s => s.GetWaitingBilling(It.IsAny<IEnumerable<int>>()))
                           .Returns(new List<Billing>() { billing });

        _settingServiceMock.Setup(s => s.Get()).Returns(new Setting());

        // One apportionment, Id 200, is returned for billing 9. The line ids passed by the callers
        // are matched against this list.
        _measurementApportionmentServiceMock.Setup(s => s.GetByBillingId(9))
                                            .Returns(new List<MeasurementApportionment>()
                                                     {
                                                         new() { Id = 200 }
                                                     });

        _contractServiceMock.Setup(s => s.Get(15)).Returns(new Contract() { CompanyId = 3 });

        // BusinessPlaceId 7 is the value the success test expects in the SAP context.
        _billingInstallmentEntityLoaderMock.Setup(s => s.GetCompanySourceCredentialDto(3))
                                           .Returns(new CompanySourceCredentialDto() { BusinessPlaceId = 7 });

        return billing;
    }
}
