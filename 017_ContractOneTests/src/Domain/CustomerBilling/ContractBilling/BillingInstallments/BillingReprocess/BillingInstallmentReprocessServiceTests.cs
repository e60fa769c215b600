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
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using IBillingInstallmentParams = ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.IBillingInstallmentParams;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Domain.Settings.Dtos;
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

        // A null list from GetWaitingBilling covers the "nothing pending" path. The service must
        // still return a non-null result with an empty list, never throw.
        _billingServiceMock.Setup(s => s.GetWaitingBilling(It.IsAny<IEnumerable<int>>()))
                           .Returns((List<Billing>)default);

        var result = await sut.Bill(null, [9]);

        Assert.That(result, Is.Not.Null);
        Assert.That(result.result, Is.Not.Null);
        Assert.That(result.result, Has.Count.EqualTo(0));
    }

    /// <summary>
    /// Valida que um erro na geração do documento SAP é registrado e o resultado do processamento permanece falho.
    /// </summary>
    [Test]
    public async Task Bill_DeveAdicionarErroESalvarHistorico_QuandoGeracaoSapLancarExcecao()
    {
        var sut = CriaSut();
        const string mensagemEsperada = "Falha ao gerar documento SAP";
        var billing = ConfiguraFaturamentoPendente(200);

        // The generation throws for any arguments, so the failure comes from document generation
        // itself rather than from how arguments match.
        _billingInstallmentSapGenerationServiceMock.Setup(s => s.ProcessBillingBySapGenerationRule(It.IsAny<IBillingInstallmentParams>(), It.IsAny<Billing>(), It.IsAny<IBillingInstallmentSapGenerationService.SapBillingContext>()))
                                                   .ThrowsAsync(new Exception(mensagemEsperada));

        var result = await sut.Bill(null, [9]);

        // The failure shows up as one error entry for the billing, carrying the message.
        Assert.That(result.HasError(), Is.True);
        Assert.That(result.result, Has.Count.EqualTo(1));
        Assert.That(result.result[0].title, Does.Contain(mensagemEsperada));
        // The history is saved exactly once, for this billing, with the caught exception's message.
        _billingInstallmentBillingHistServiceMock.Verify(s => s.SaveHist(It.Is<SaveBillingHistContext>(c => c.BillingId == billing.Id &&
                                                                                                          c.MessageError.Contains(mensagemEsperada))), Times.Once);
    }

    /// <summary>
    /// Valida a orquestração do reprocessamento: vincula cada parcela ao rateio correspondente
    /// e gera o documento SAP passando os parâmetros e o contexto de integração corretos.
    /// </summary>
    [Test]
    public async Task Bill_DeveVincularRateiosAsLinhasEGerarDocumento_QuandoReprocessamentoForBemSucedido()
    {
        var sut = CriaSut();

        var billing = ConfiguraFaturamentoPendente(200);

        var result = await sut.Bill(null, [9]);

        Assert.That(result, Is.Not.Null);
        // Nothing is added to the response on success; only failures are.
        Assert.That(result.result, Is.Empty);

        // Both lines use apportionment id 200, the one returned for billing 9, so after
        // reprocessing each line holds it.
        var rateioPadrao = billing.Lines.Select(l => l.MeasurementApportionment.Id).ToHashSet();
        Assert.That(rateioPadrao, Is.EquivalentTo(new[] { 200 }));

        // BusinessPlaceId 7 comes from the credential set up for company 3. This checks that the
        // SAP context is filled from the contract's company credential.
        _billingInstallmentSapGenerationServiceMock.Verify(s => s.ProcessBillingBySapGenerationRule(It.IsAny<IBillingInstallmentParams>(), billing, It.Is<IBillingInstallmentSapGenerationService.SapBillingContext>(c => c.BusinessPlaceId == 7)), Times.Once);
        _billingInstallmentBillingHistServiceMock.Verify(s => s.SaveHist(It.IsAny<SaveBillingHistContext>()), Times.Never);
    }

    /// <summary>
    /// Valida que o erro é registrado no resultado do processamento quando o rateio da linha não é encontrado.
    /// </summary>
    [Test]
    public async Task Bill_DeveAdicionarErro_QuandoRateioDaLinhaNaoForEncontrado()
    {
        var sut = CriaSut();

        // The lines point to apportionment 999, while GetByBillingId(9) returns only the one with
        // Id 200.
        var billing = ConfiguraFaturamentoPendente(999);

        var result = await sut.Bill(null, [9]);

        Assert.That(result, Is.Not.Null);
        Assert.That(result.result, Has.Count.EqualTo(1));
        Assert.That(result.HasError(), Is.True);
        Assert.That(result.result[0].title, Does.Contain(new MeasurementApportionmentNotFoundInBillingLineException(1, billing.Id).Message));
        // No document is generated for a billing whose lines are not all matched.
        _billingInstallmentSapGenerationServiceMock.Verify(s => s.ProcessBillingBySapGenerationRule(It.IsAny<IBillingInstallmentParams>(), It.IsAny<Billing>(), It.IsAny<IBillingInstallmentSapGenerationService.SapBillingContext>()), Times.Never);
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
