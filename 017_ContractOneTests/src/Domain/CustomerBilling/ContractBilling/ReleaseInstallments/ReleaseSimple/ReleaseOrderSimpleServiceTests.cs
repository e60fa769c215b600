/*
 * Checks that the simple release service builds an order from one measurement apportionment, its
 * contract, its contract line and one installment. Three mocks stand in for the service's
 * collaborators: contract lines, shared release lookups such as quotation and comments, and the
 * billing entity loader for the ship-from address. Each id in the test data is repeated where the
 * service looks it up, so every stub matches one exact argument. SetUp creates the mocks again
 * before each test, and CriaSut passes them into the service.
 */
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using static ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.BillingCalcParams;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using static ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders.ReleaseOrderParams;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Settings;
using Moq;
using NUnit.Framework;
using IReleaseOrderSharedService = ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.IReleaseOrderSharedService;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;

[TestFixture]
public class ReleaseOrderSimpleServiceTests
{
    [Test]
    public void CreateMarketingDocument_DeveMontarPedidoComLinhaFracionada_QuandoParametrosForemValidos()
    {
        // ContractLineId 7 and MeasurementLineId 6 tie this apportionment to the contract line
        // stub and to the measurement line below. Quantity 0.5 with DocTotal 150 is the fractional
        // case under test.
        var msrApportionment = new MeasurementApportionment
        {
            Id = 88,
            ContractId = 10,
            CardCode = "C001",
            DueDate = new DateTime(2026, 5, 20),
            Footer = "rodape",
            Header = "cabecalho",
            Series = 3,
            HeaderDiscPerc = 5,
            Currency = "BRL",
            ContractLineId = 7,
            MeasurementLineId = 6,
            ItemCode = "ITEM",
            ItemName = "Item muito importante",
            UsageId = 4,
            DiscPercent = 2,
            WhsCode = "01",
            Quantity = 0.5m,
            DocTotal = 150m,
            PriceUnit = 50m
        };

        // The measurement line Id 6 matches the apportionment's MeasurementLineId.
        var measurement = new Measurement();
        measurement.Lines.Add(new MeasurementLine { Id = 6 });

        var contract = new Contract
        {
            ProjectId = "PRJ",
            SlpCode = 9,
            PaymentMethod = "PM",
            GroupNum = 12
        };

        var setting = new Setting
        {
            UseTaxLogon = false,
            ConsiderBillingDateOnBilling = true
        };

        // Id 5 is the value expected in U_InstallmentId on the resulting document.
        var installment = new Installment
        {
            Id = 5,
            Sequence = 2,
            DateBilling = new DateTime(2026, 5, 10)
        };

        // SetBplId(99) is the value expected in BPL_IDAssignedToInvoice.
        var parameters = new ReleaseOrderParamsBuilder()
            .SetMsrApportionment(msrApportionment)
            .SetMeasurement(measurement)
            .SetContract(contract)
            .SetSetting(setting)
            .SetBillingCalcParams(new BillingCalcParamsBuilder()
                .SetServerDate(new DateTime(2026, 5, 1))
                .Build())
            .SetBplId(99)
            .Build();

        // Id 7 matches the apportionment's ContractLineId, so the Get(7) stub below returns this
        // line.
        var contractLine = new ContractLine
        {
            Id = 7,
            PrjCode = "PRJ-LN",
            Notes = "observacao",
            SlpCode = 9,
            Segment = "SEG"
        };

        _releaseOrderSharedServiceMock
            .Setup(s => s.GetQuotation(contract))
            .Returns(new Document());
        // This stub matches only these exact arguments. With any other call a loose Moq mock
        // returns null for the comment string.
        _releaseOrderSharedServiceMock
            .Setup(s => s.GetComments(eDocObjectType.MarketingOrder, 10, 0))
            .Returns("comentario");

        // The card code here must equal the apportionment's CardCode for the ship-from stub to
        // match.
        _billingInstallmentEntityLoaderMock
            .Setup(s => s.GetShipFromBusinessPartner(contract, "C001"))
            .Returns("SHIP");

        _contractLineServiceMock
            .Setup(s => s.Get(7))
            .Returns(contractLine);

        var service = CriaSut();
        var resultado = service.CreateMarketingDocument(parameters, installment);

        Assert.That(resultado.BPL_IDAssignedToInvoice, Is.EqualTo(99));
        Assert.That(resultado.CardCode, Is.EqualTo("C001"));
        Assert.That(resultado.U_InstallmentId, Is.EqualTo(5));
        Assert.That(resultado.Lines, Has.Count.EqualTo(1));
        // The apportionment quantity of 0.5 is expected to come out as a line quantity of 1, while
        // the line total stays at the apportionment's DocTotal of 150.
        Assert.That(resultado.Lines[0].Quantity, Is.EqualTo(1m));
        Assert.That(resultado.Lines[0].LineTotal, Is.EqualTo(150m));
    }

    /// <summary>
    /// Creates the service with the mocks made in SetUp, so each test must register its stubs on
    /// those fields.
    /// </summary>
    private ReleaseOrderSimpleService CriaSut()
    {
        return new ReleaseOrderSimpleService(
            _contractLineServiceMock.Object,
            _releaseOrderSharedServiceMock.Object,
            _billingInstallmentEntityLoaderMock.Object);
    }

    /// <summary>
    /// These fields are assigned in SetUp, which NUnit runs before each test, so stubs never carry
    /// over from one test to the next.
    /// </summary>
    private Mock<IContractLineService> _contractLineServiceMock;
    private Mock<IReleaseOrderSharedService> _releaseOrderSharedServiceMock;
    private Mock<IBillingInstallmentEntityLoader> _billingInstallmentEntityLoaderMock;

    [SetUp]
    public void Setup()
    {
        _contractLineServiceMock = new Mock<IContractLineService>();
        _releaseOrderSharedServiceMock = new Mock<IReleaseOrderSharedService>();
        _billingInstallmentEntityLoaderMock = new Mock<IBillingInstallmentEntityLoader>();
    }
}
