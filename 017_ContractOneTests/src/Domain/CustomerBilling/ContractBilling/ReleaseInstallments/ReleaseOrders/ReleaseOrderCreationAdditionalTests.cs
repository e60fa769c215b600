/*
 * Tests CreateMarketingDocument on the group and simple release-order services through one shared
 * ReleaseServiceMocks container. Each test stubs quotation, business-partner and contract-line
 * lookups on that container and builds ReleaseOrderParams with the nested builders. It then calls
 * a service and checks either the resulting document or the exception thrown. The parameterised
 * test runs both services against three setting scenarios, so settings, billing dates and
 * quantities change together rather than one at a time. The two failure tests use the group
 * service with an apportionment line that is missing from the measurement or whose grouped
 * quantity sums to zero.
 */
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Settings;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers;
using Moq;
using NUnit.Framework;
using BillingCalcParamsBuilder = ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.BillingCalcParams.BillingCalcParamsBuilder;
using ReleaseOrderParamsBuilder = ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders.ReleaseOrderParams.ReleaseOrderParamsBuilder;
using IReleaseOrderSharedService = ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.IReleaseOrderSharedService;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

[TestFixture]
public class ReleaseOrderCreationAdditionalTests
{
    /// <summary>
    /// The contract, quotation, measurement and partner payment-term numbers are all different, so
    /// a value taken from the wrong source would not match the one from the right source.
    /// </summary>
    private const int CondicaoPagamentoContrato = 7;
    private const int CondicaoPagamentoCotacao = 18;
    private const int CondicaoPagamentoMedicao = 12;
    private const int CondicaoPagamentoParceiro = 29;
    private const string IncotermCotacao = "2";
    /// <summary>
    /// This is the business partner's payment-method code, but the assertions only ever expect
    /// CONTRATO or COTACAO, so this value is never expected on the document.
    /// </summary>
    private const string FormaPagamentoNaoConfigurada = "-1";
    private const int ContratoId = 10;
    private const int CotacaoId = 5;
    private const int LancamentoContabilId = 1;
    private const int LinhaContratoId = 7;
    private const int LinhaCotacaoNumero = 4;
    /// <summary>
    /// No measurement in these tests contains this line id, so looking it up must fail.
    /// </summary>
    private const int LinhaMedicaoAusenteId = 99;
    private const int LinhaMedicaoId = 6;
    private const int QuantidadeAgrupadaZerada = 0;
    /// <summary>
    /// QuantidadeMinimaPedido is the order quantity expected when the quoted quantity is
    /// fractional: 0.5 is expected as 1. QuantidadeUnitaria is used as the expected number of
    /// result lines.
    /// </summary>
    private const int QuantidadeMinimaPedido = 1;
    private const int QuantidadeUnitaria = 1;
    private const int UtilizacaoId = 3;
    /// <summary>
    /// Only the QuantidadeFracionada scenario uses this quantity, and that scenario also turns item
    /// grouping off and takes its dates from the server date.
    /// </summary>
    private static readonly decimal QuantidadeFracionada = 0.5m;
    private static readonly decimal QuantidadeIntegral = 2m;
    private static readonly decimal ValorDocumento = 50m;
    private static readonly DateTime DataCalculo = new DateTime(2026, 2, 2);
    private static readonly DateTime DataServidor = new DateTime(2026, 2, 1);

    /// <summary>
    /// Each scenario switches several settings at once. QuantidadeFracionada uses quantity 0.5, no
    /// grouping and no dates from the calculation. DatasDoCalculo turns grouping on, uses
    /// calculation dates and takes the group number from the measurement. CondicoesDoContrato also
    /// turns grouping on and uses calculation dates. In addition it always takes the group number
    /// from the measurement, uses the contract's payment method and generates the sales order to
    /// the owner.
    /// </summary>
    public enum CenarioPedido
    {
        QuantidadeFracionada,
        DatasDoCalculo,
        CondicoesDoContrato
    }

    /// <summary>
    /// Every scenario runs against both services: false selects the simple service and true selects
    /// the group service.
    /// </summary>
    [TestCase(false, CenarioPedido.QuantidadeFracionada)]
    [TestCase(false, CenarioPedido.DatasDoCalculo)]
    [TestCase(false, CenarioPedido.CondicoesDoContrato)]
    [TestCase(true, CenarioPedido.QuantidadeFracionada)]
    [TestCase(true, CenarioPedido.DatasDoCalculo)]
    [TestCase(true, CenarioPedido.CondicoesDoContrato)]
    public void CreateMarketingDocument_DeveAplicarCotacaoDatasEValores_QuandoParametrosForemConfigurados(bool group, CenarioPedido cenario)
    {
        var mocks = new ReleaseServiceMocks();
        var contract = new Contract { Id = ContratoId, DocEntrySbo = 5, ObjTypeSboEnum = ContractOne.Common.Sbo.Documents.eDocObjectType.Oqut, PaymentMethod = "CONTRATO", GroupNum = CondicaoPagamentoContrato, AvailableProduct = true };
        var contractLine = new ContractLine { Id = LinhaContratoId, PrjCode = "PROJ-CONTRATO", Segment = "SEG", Notes = "observação" };
        mocks.Get<IContractLineService>().Setup(s => s.Get(LinhaContratoId)).Returns(contractLine);
        var quotation = new Document { PeyMethod = "COTACAO", GroupNum = CondicaoPagamentoCotacao, TaxExtension = new DocumentTaxExtension { MainUsage = UtilizacaoId, Incoterms = IncotermCotacao } };
        var quotedQuantity = cenario == CenarioPedido.QuantidadeFracionada ? QuantidadeFracionada : QuantidadeIntegral;
        // This open line supplies the DocEntry and LineNum that the result line must carry as
        // BaseEntry and BaseLine.
        quotation.Lines.Add(new Line { ItemCode = "ITEM", Quantity = quotedQuantity, LineNum = LinhaCotacaoNumero, DocEntry = CotacaoId, LineStatusEnum = ContractOne.Common.Sbo.Documents.eDocStatus.Open });
        // This closed line has a different item code; the single-line assertion expects it to
        // produce no order line.
        quotation.Lines.Add(new Line { ItemCode = "OUTRO", Quantity = quotedQuantity, LineStatusEnum = ContractOne.Common.Sbo.Documents.eDocStatus.Closed });
        mocks.Get<IReleaseOrderSharedService>().Setup(s => s.GetQuotation(contract)).Returns(quotation);
        mocks.Get<IBusinessPartnerService>().Setup(s => s.GetBusinessPartnerDto("C1")).Returns(new BusinessPartnerDto { PymCode = FormaPagamentoNaoConfigurada, GroupNum = CondicaoPagamentoParceiro });
        // The measurement line id matches the apportionment's MeasurementLineId, so the
        // measurement line lookup succeeds.
        var measurement = new Measurement { GroupNum = CondicaoPagamentoMedicao, Lines = [new MeasurementLine { Id = LinhaMedicaoId }] };
        var apportionment = new MeasurementApportionment { CardCode = "C1", ContractLineId = LinhaContratoId, MeasurementLineId = LinhaMedicaoId, ItemCode = "ITEM", ItemName = "Item", Quantity = quotedQuantity, DocTotal = ValorDocumento, TransId = LancamentoContabilId, Account = "CONTA", GenerateSalesOrderToOwner = cenario == CenarioPedido.CondicoesDoContrato };
        // PrjCode differs from the contract line's PROJ-CONTRATO, so the group-service assertion
        // can tell which source the project came from.
        apportionment.Lines.Add(new ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines.MeasurementApportionmentLine { ItemCode = "ITEM", ItemName = "Item", Quantity = quotedQuantity, LineTotal = ValorDocumento, ContractLineId = LinhaContratoId, MeasurementLineId = LinhaMedicaoId, PrjCode = "PROJ-RATEIO" });
        var setting = new Setting { GroupApportionmentItem = cenario != CenarioPedido.QuantidadeFracionada, UseTaxLogon = true, AlwaysUseGroupNumFromMsr = cenario == CenarioPedido.CondicoesDoContrato, ConsiderContractPaymentMethodOnRelease = cenario == CenarioPedido.CondicoesDoContrato, UseGroupNumFromMeasurement = cenario == CenarioPedido.DatasDoCalculo };
        var serverDate = DataServidor;
        var calculationDate = DataCalculo;
        // SetDatesFromBillCalc is false only in the fractional scenario. That is why DocDate and
        // TaxDate are expected to be the server date there and the calculation date otherwise; the
        // two dates differ, so the source shows.
        var billingParams = new BillingCalcParamsBuilder().SetDatesFromBillCalc(cenario != CenarioPedido.QuantidadeFracionada).SetCalculationDocDate(calculationDate).SetCalculationTaxDate(calculationDate).SetServerDate(serverDate).Build();
        var parameters = new ReleaseOrderParamsBuilder().SetContract(contract).SetMeasurement(measurement).SetMsrApportionment(apportionment).SetSetting(setting).SetBillingCalcParams(billingParams).Build();
        var groupService = mocks.CreateReleaseOrderGroupService();
        var simpleService = mocks.CreateReleaseOrderSimpleService();

        // The simple service also needs an installment; a default one is passed, and no assertion
        // reads from it.
        var result = group ? groupService.CreateMarketingDocument(parameters) : simpleService.CreateMarketingDocument(parameters, new ContractOne.Domain.Contracts.ContractLines.Installments.Installment());

        Assert.That(result.DocDate, Is.EqualTo(cenario == CenarioPedido.QuantidadeFracionada ? serverDate : calculationDate));
        Assert.That(result.TaxDate, Is.EqualTo(cenario == CenarioPedido.QuantidadeFracionada ? serverDate : calculationDate));
        // The partner's code is never expected here. The contract's CONTRATO is expected only when
        // ConsiderContractPaymentMethodOnRelease is on; otherwise the quotation's COTACAO is
        // expected.
        Assert.That(result.PaymentMethod, Is.EqualTo(cenario == CenarioPedido.CondicoesDoContrato ? "CONTRATO" : "COTACAO"));
        Assert.That(result.TaxExtension.MainUsage, Is.EqualTo(UtilizacaoId));
        Assert.That(result.Lines, Has.Count.EqualTo(QuantidadeUnitaria));
        Assert.That(result.Lines.Single().BaseEntry, Is.EqualTo(CotacaoId));
        Assert.That(result.Lines.Single().BaseLine, Is.EqualTo(LinhaCotacaoNumero));
        Assert.That(result.Lines.Single().AccountCode, Is.EqualTo("CONTA"));
        // Worked case: a quoted 0.5 is expected as 1 and a quoted 2 stays 2, while LineTotal stays
        // 50 in both cases.
        Assert.That(result.Lines.Single().Quantity, Is.EqualTo(cenario == CenarioPedido.QuantidadeFracionada ? QuantidadeMinimaPedido : QuantidadeIntegral));
        Assert.That(result.Lines.Single().LineTotal, Is.EqualTo(ValorDocumento));
        // ProjectCode is checked only for the group service, where it must be the apportionment
        // line's PROJ-RATEIO rather than the contract line's project.
        if (group) Assert.That(result.Lines.Single().ProjectCode, Is.EqualTo("PROJ-RATEIO"));
    }

    /// <summary>
    /// Both parameter values use the group service and only GroupApportionmentItem changes, so the
    /// missing-line exception is expected both with grouping on and with it off.
    /// </summary>
    [TestCase(false)]
    [TestCase(true)]
    public void CreateMarketingDocument_DeveLancarExcecaoEspecifica_QuandoLinhaDaMedicaoNaoExistir(bool grouped)
    {
        var mocks = new ReleaseServiceMocks();
        var sut = mocks.CreateReleaseOrderGroupService();
        var contract = new Contract();
        mocks.Get<IReleaseOrderSharedService>().Setup(s => s.GetQuotation(contract)).Returns(new Document());
        mocks.Get<IBusinessPartnerService>().Setup(s => s.GetBusinessPartnerDto(It.IsAny<string>())).Returns(new BusinessPartnerDto());
        var apportionment = new MeasurementApportionment();
        // The measurement passed below has no lines, so line id 99 cannot be found.
        apportionment.Lines.Add(new ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines.MeasurementApportionmentLine { MeasurementLineId = LinhaMedicaoAusenteId });
        var parameters = new ReleaseOrderParamsBuilder().SetContract(contract).SetMeasurement(new Measurement()).SetMsrApportionment(apportionment).SetSetting(new Setting { GroupApportionmentItem = grouped }).SetBillingCalcParams(new BillingCalcParamsBuilder().Build()).Build();

        TestDelegate result = () => sut.CreateMarketingDocument(parameters);

        Assert.That(result, Throws.TypeOf<MeasurementLineNotFoundOnApportionmentLineException>());
    }

    [Test]
    public void CreateMarketingDocument_DeveRejeitarQuantidadeTotalZero_QuandoLinhasForemAgrupadas()
    {
        var mocks = new ReleaseServiceMocks();
        var sut = mocks.CreateReleaseOrderGroupService();
        var contract = new Contract();
        mocks.Get<IReleaseOrderSharedService>().Setup(s => s.GetQuotation(contract)).Returns(new Document());
        mocks.Get<IBusinessPartnerService>().Setup(s => s.GetBusinessPartnerDto(It.IsAny<string>())).Returns(new BusinessPartnerDto());
        var apportionment = new MeasurementApportionment();
        apportionment.Lines.Add(new ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines.MeasurementApportionmentLine { Quantity = QuantidadeAgrupadaZerada, MeasurementLineId = LinhaMedicaoId });
        var parameters = new ReleaseOrderParamsBuilder().SetContract(contract).SetMeasurement(new Measurement { Lines = [new MeasurementLine { Id = LinhaMedicaoId }] }).SetMsrApportionment(apportionment).SetSetting(new Setting { GroupApportionmentItem = true }).SetBillingCalcParams(new BillingCalcParamsBuilder().Build()).Build();

        TestDelegate result = () => sut.CreateMarketingDocument(parameters);

        Assert.That(result, Throws.TypeOf<GroupedPostingLineSumZeroException>());
    }
}
