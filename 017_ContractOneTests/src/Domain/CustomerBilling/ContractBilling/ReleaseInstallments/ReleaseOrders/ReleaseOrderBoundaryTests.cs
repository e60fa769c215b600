/*
 * Tests the edge cases of building a marketing document from a single measurement apportionment,
 * using the simple release service and the grouped release service. Both tests get their inputs
 * from CriarParametros, which registers stubs on the mocks held by ReleaseServiceMocks and returns
 * the finished release parameters. The service is then taken from the same ReleaseServiceMocks
 * instance, so the stubs it sees are those registered there. The assertions check only the single
 * line of the resulting document.
 */
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using static ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.BillingCalcParams;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using static ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders.ReleaseOrderParams;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers;
using NUnit.Framework;
using Moq;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using IReleaseOrderSharedService = ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.IReleaseOrderSharedService;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

[TestFixture]
public class ReleaseOrderBoundaryTests
{
    /// <summary>
    /// The contract line, measurement line and quotation ids are all different, so a stub matches
    /// only when the service asks for the intended entity.
    /// </summary>
    private const int LinhaContratoId = 21;
    private const int LinhaMedicaoId = 31;
    private const int CotacaoId = 41;
    private const string CodigoItem = "ITEM-TESTE";
    private const string CodigoParceiro = "PARCEIRO-TESTE";
    private const string SegmentoPadrao = "-";
    /// <summary>
    /// The apportionment header and its line both carry this quantity and this value, so the
    /// grouped test can assert them on the resulting line.
    /// </summary>
    private static readonly decimal QuantidadeItem = 2m;
    private static readonly decimal ValorItem = 50m;

    /// <summary>
    /// Both an empty and a null segment on the contract line are expected to come out as
    /// SegmentoPadrao on the document line.
    /// </summary>
    [TestCase("")]
    [TestCase(null)]
    public void CreateMarketingDocument_DeveAplicarSegmentoPadrao_QuandoSegmentoNaoEstiverPreenchido(string? segment)
    {
        var mocks = new ReleaseServiceMocks();
        var contract = new Contract();
        // Grouping is off here because the test only concerns the segment and not how lines are
        // merged.
        var parameters = CriarParametros(mocks, contract, segment, false);
        var service = mocks.CreateReleaseOrderSimpleService();

        // The simple service takes an installment in addition to the parameters; an empty one is
        // enough for this case.
        var result = service.CreateMarketingDocument(parameters, new Installment());

        Assert.That(result.Lines.Single().U_SegRecDLO, Is.EqualTo(SegmentoPadrao));
        Assert.That(result.Lines.Single().ItemCode, Is.EqualTo(CodigoItem));
    }

    [TestCase(false)]
    [TestCase(true)]
    public void CreateMarketingDocument_DeveCriarLinhaSemDocumentoBase_QuandoCotacaoNaoPossuirLinhas(bool groupItems)
    {
        var mocks = new ReleaseServiceMocks();
        // The contract points at a quotation, but the quotation stub returns a new Document with
        // no lines set, so there is no base line to link to.
        var contract = new Contract
        {
            DocEntrySbo = CotacaoId,
            ObjTypeSboEnum = eDocObjectType.Quotation
        };
        // The segment is given as the default value already, so segment handling plays no part in
        // this test.
        var parameters = CriarParametros(mocks, contract, "-", groupItems);
        // The grouped service is called without an installment, and the test runs once with
        // grouping off and once with it on.
        var service = mocks.CreateReleaseOrderGroupService();

        var result = service.CreateMarketingDocument(parameters);

        // With no quotation lines, the line is expected to carry zero in both BaseEntry and
        // BaseLine, while item, quantity and total still come from the apportionment.
        Assert.That(result.Lines.Single().BaseEntry, Is.Zero);
        Assert.That(result.Lines.Single().BaseLine, Is.Zero);
        Assert.That(result.Lines.Single().ItemCode, Is.EqualTo(CodigoItem));
        Assert.That(result.Lines.Single().Quantity, Is.EqualTo(QuantidadeItem));
        Assert.That(result.Lines.Single().LineTotal, Is.EqualTo(ValorItem));
    }

    /// <summary>
    /// Both tests share these stubs, which are matched by the constant ids, so changing an id here
    /// must also change the data built below.
    /// </summary>
    private static IReleaseOrderParams CriarParametros(
        ReleaseServiceMocks mocks,
        Contract contract,
        string? segment,
        bool groupItems)
    {
        mocks.Get<IContractLineService>().Setup(service => service.Get(LinhaContratoId))
            .Returns(new ContractLine
            {
                Id = LinhaContratoId,
                Segment = segment
            });
        // The quotation stub is keyed to the contract the test passes in.
        mocks.Get<IReleaseOrderSharedService>().Setup(service => service.GetQuotation(contract))
            .Returns(new Document());
        mocks.Get<IBusinessPartnerService>().Setup(service => service.GetBusinessPartnerDto(CodigoParceiro))
            .Returns(new BusinessPartnerDto());

        // The header and its single line hold the same ids, item, quantity and total, so the
        // expected line values are the same whether the service reads the header or the lines.
        var apportionment = new MeasurementApportionment
        {
            CardCode = CodigoParceiro,
            ContractLineId = LinhaContratoId,
            MeasurementLineId = LinhaMedicaoId,
            ItemCode = CodigoItem,
            ItemName = "Item de teste",
            Quantity = QuantidadeItem,
            DocTotal = ValorItem,
            Lines = new List<MeasurementApportionmentLine>
            {
                new()
                {
                    ContractLineId = LinhaContratoId,
                    MeasurementLineId = LinhaMedicaoId,
                    ItemCode = CodigoItem,
                    ItemName = "Item de teste",
                    Quantity = QuantidadeItem,
                    LineTotal = ValorItem
                }
            }
        };

        // The measurement holds one line whose Id matches the apportionment's MeasurementLineId.
        // GroupApportionmentItem carries the test's groupItems flag, and the billing parameters
        // use the builder's defaults.
        return new ReleaseOrderParamsBuilder()
            .SetContract(contract)
            .SetMeasurement(new Measurement
            {
                Lines = new List<MeasurementLine>
                {
                    new() { Id = LinhaMedicaoId }
                }
            })
            .SetMsrApportionment(apportionment)
            .SetSetting(new Setting { GroupApportionmentItem = groupItems })
            .SetBillingCalcParams(new BillingCalcParamsBuilder().Build())
            .Build();
    }
}
