/*
 * Tests that ReleaseOrderGroupService builds a marketing document for an apportionment flagged
 * GenerateSalesOrderToOwner. It must take the payment method and payment group from the business
 * partner, not from the contract. NUnit recreates the four mocked collaborators before each test,
 * and CriaSut hands them to the service. The test stubs the quotation, comments, partner lookup,
 * ship-from value and contract line, and builds the params through their builders. It then checks
 * the header fields and the single carried-over line.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Sbo.BusinessPartners;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Settings;
using Moq;
using NUnit.Framework;
using IReleaseOrderSharedService = ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.IReleaseOrderSharedService;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;

[TestFixture]
public class ReleaseOrderGroupServiceTests
{
    /// <summary>
    /// Rebuilt in Setup before every test, so stubs from one test never leak into another.
    /// </summary>
    private Mock<IReleaseOrderSharedService> _releaseOrderSharedServiceMock;
    private Mock<IBusinessPartnerService> _businessPartnerServiceMock;
    private Mock<IContractLineService> _contractLineServiceMock;
    private Mock<IBillingInstallmentEntityLoader> _billingInstallmentEntityLoaderMock;

    [SetUp]
    public void Setup()
    {
        _releaseOrderSharedServiceMock = new Mock<IReleaseOrderSharedService>();
        _businessPartnerServiceMock = new Mock<IBusinessPartnerService>();
        _contractLineServiceMock = new Mock<IContractLineService>();
        _billingInstallmentEntityLoaderMock = new Mock<IBillingInstallmentEntityLoader>();
    }

    /// <summary>
    /// Reads .Object from the current mocks, so it gives a service wired to the mocks that Setup
    /// made for this test.
    /// </summary>
    private ReleaseOrderGroupService CriaSut()
    {
        return new ReleaseOrderGroupService(
            _releaseOrderSharedServiceMock.Object,
            _businessPartnerServiceMock.Object,
            _contractLineServiceMock.Object,
            _billingInstallmentEntityLoaderMock.Object);
    }

    [Test]
    public void CreateMarketingDocument_DeveUsarCondicoesDoParceiro_QuandoGerarPedidoParaOwner()
    {
        // Id 6 matches the MeasurementLineId of the apportionment line below, which ties that line
        // to this measurement.
        var measurementLine = new MeasurementLine { Id = 6 };
        var measurement = new Measurement();
        measurement.Lines.Add(measurementLine);

        // Quantity 2 at PriceUnit 25 gives LineTotal 50, and the last asserts expect these values
        // unchanged on the document line.
        var installmentLine = new MeasurementApportionmentLine
        {
            ContractLineId = 7,
            MeasurementLineId = 6,
            ItemCode = "ITEM",
            ItemName = "Item agrupado",
            Quantity = 2,
            PriceUnit = 25,
            LineTotal = 50,
            UsageId = 3,
            WhsCode = "01",
            PrjCode = "PRJ"
        };

        // CardCode C001 is the key the partner lookup is stubbed with, ContractId 10 is the id the
        // GetComments stub expects, and GenerateSalesOrderToOwner true is the case under test.
        var msrApportionment = new MeasurementApportionment
        {
            Id = 30,
            ContractId = 10,
            MeasurementId = 99,
            CardCode = "C001",
            DueDate = new DateTime(2026, 5, 20),
            Footer = "rodape",
            Header = "cabecalho",
            Series = 3,
            HeaderDiscPerc = 1,
            Currency = "BRL",
            GenerateSalesOrderToOwner = true
        };

        msrApportionment.Lines.Add(installmentLine);
        msrApportionment.RecalcTotal();

        // GroupNum 12 and PaymentMethod PM differ on purpose from the partner's 45 and PM-BP, so
        // the asserts can tell which source the service used.
        var contract = new Contract
        {
            GroupNum = 12,
            PaymentMethod = "PM",
            ProjectId = "PRJ",
            SlpCode = 11
        };

        var setting = new Setting
        {
            UseTaxLogon = false,
            GroupApportionmentItem = false
        };

        // BplId 99 is expected back as BPL_IDAssignedToInvoice on the result.
        var releaseOrderParams = new ReleaseOrderParams.ReleaseOrderParamsBuilder()
            .SetMsrApportionment(msrApportionment)
            .SetMeasurement(measurement)
            .SetContract(contract)
            .SetSetting(setting)
            .SetBillingCalcParams(new BillingCalcParams.BillingCalcParamsBuilder()
                .SetServerDate(new DateTime(2026, 4, 28))
                .Build())
            .SetBplId(99)
            .Build();

        // Id 7 equals the apportionment line's ContractLineId, so the Get(7) stub below returns
        // this line.
        var contractLine = new ContractLine
        {
            Id = 7,
            PrjCode = "PRJ-LN",
            Notes = "obs",
            SlpCode = 11
        };

        var businessPartnerDto = new BusinessPartnerDto
        {
            PymCode = "PM-BP",
            GroupNum = 45
        };

        _releaseOrderSharedServiceMock
            .Setup(s => s.GetQuotation(contract))
            .Returns(new Document());

        // Matches only the PreInvoice type, id 10 and 0. With any other arguments the loose mock
        // returns null instead of the comment.
        _releaseOrderSharedServiceMock
            .Setup(s => s.GetComments(
                eDocObjectType.eDocObject_PreInvoice,
                10,
                0))
            .Returns("comentario");

        _businessPartnerServiceMock
            .Setup(s => s.GetBusinessPartnerDto("C001"))
            .Returns(businessPartnerDto);

        // Matches only when the service passes the dto the partner stub returned, or one equal to
        // it. Otherwise the ship-from value comes back null.
        _billingInstallmentEntityLoaderMock
            .Setup(s => s.GetShipFromBusinessPartner(contract, businessPartnerDto))
            .Returns("SHIP");

        _contractLineServiceMock
            .Setup(s => s.Get(7))
            .Returns(contractLine);

        var sut = CriaSut();

        var resultado = sut.CreateMarketingDocument(releaseOrderParams);

        // PM-BP and 45 come from the partner dto, not from the contract's PM and 12.
        Assert.That(resultado.PaymentMethod, Is.EqualTo("PM-BP"));
        Assert.That(resultado.PaymentGroupCode, Is.EqualTo(45));
        Assert.That(resultado.BPL_IDAssignedToInvoice, Is.EqualTo(99));
        // One apportionment line must give exactly one document line, with its quantity and total
        // carried over.
        Assert.That(resultado.Lines, Has.Count.EqualTo(1));
        Assert.That(resultado.Lines[0].Quantity, Is.EqualTo(2m));
        Assert.That(resultado.Lines[0].LineTotal, Is.EqualTo(50m));
    }
}
