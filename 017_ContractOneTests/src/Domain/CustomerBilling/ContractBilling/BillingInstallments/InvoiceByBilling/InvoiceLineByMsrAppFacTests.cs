/*
 * Unit tests for InvoiceLineByMsrAppFac, which turns a measurement apportionment into an invoice
 * document line. Each test builds the factory through CriaSut from freshly created Moq mocks. It
 * stubs the contract line, item and unit-of-measure lookups it needs, calls one public method, and
 * asserts on the MarketingDocumentLine, MarketingDocument or BillingLine that method fills. The
 * cases cover quantity and price with and without the system-currency rate, fields copied from the
 * contract line, when an account code is set, and when the sales unit is resolved.
 */
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain.Sbo.MeasuresUnits;
using ContractOne.Domain.UserFieldsDoc;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;

[TestFixture]
public class InvoiceLineByMsrAppFacTests
{
    /// <summary>
    /// The mocks are recreated in Setup before every test, so setups and call counts never carry
    /// from one test to another. Calls that are not stubbed return Moq's default values.
    /// </summary>
    private Mock<IInvoiceLineFacHelper> _invoiceLineFacHelperMock;
    private Mock<IUserFieldDService> _userFieldDServiceMock;
    private Mock<IContractLineService> _contractLineServiceMock;
    private Mock<IUoMMasterDataService> _uoMMasterDataServiceMock;
    private Mock<IBillingInstallmentEntityLoader> _billingInstallmentEntityLoaderMock;

    [SetUp]
    public void Setup()
    {
        _invoiceLineFacHelperMock = new Mock<IInvoiceLineFacHelper>();
        _userFieldDServiceMock = new Mock<IUserFieldDService>();
        _contractLineServiceMock = new Mock<IContractLineService>();
        _uoMMasterDataServiceMock = new Mock<IUoMMasterDataService>();
        _billingInstallmentEntityLoaderMock = new Mock<IBillingInstallmentEntityLoader>();
    }

    /// <summary>
    /// Passes the mock objects in constructor order. Stubs added before or after this call both
    /// apply, because the factory holds the same mock instances.
    /// </summary>
    private InvoiceLineByMsrAppFac CriaSut() =>
        new(
            _invoiceLineFacHelperMock.Object,
            _userFieldDServiceMock.Object,
            _contractLineServiceMock.Object,
            _uoMMasterDataServiceMock.Object,
            _billingInstallmentEntityLoaderMock.Object
        );
    
    [Test]
    public void SetValues_DeveAplicarRate_QuandoContratoFaturarEmMoedaDoSistema()
    {
        var documentLine = new MarketingDocumentLine();
        var billingLine = new BillingLine();

        // A fractional quantity of 0.5, with both contract and setting billing in system currency.
        // The test expects one unit priced at DocTotal times the rate, 100 × 2 = 200, with the
        // same 200 recorded on the billing line.
        var rateio = new MeasurementApportionment
        {
            Quantity = 0.5m,
            DocTotal = 100m,
            PriceUnit = 10m
        };

        var contrato = new Contract
        {
            BillinginSystemCurrency = true
        };

        var setting = new Setting
        {
            BillingSystemCurrency = true
        };

        var sut = CriaSut();

        // The last argument, 2, is the rate that the expected 200 is derived from.
        sut.SetValues(documentLine, rateio, contrato, setting, billingLine, 2m);

        Assert.That(documentLine.Quantity, Is.EqualTo(1m));
        Assert.That(documentLine.UnitPrice, Is.EqualTo(200m));
        Assert.That(billingLine.NewValueAfterRate, Is.EqualTo(200m));
    }

    [Test]
    public void SetFieldsByContractLine_DevePreencherCamposDaLinhaContrato_QuandoSettingUsarUnidadeDeVenda()
    {
        var documentLine = new MarketingDocumentLine();
        // Id 12 matches ContractLineId on the apportionment, which ties the Get and
        // GetUserFieldsWithValue stubs to this line.
        var contractLine = new ContractLine
        {
            Id = 12,
            ItemCode = "ITEM",
            OcrCode = "CC1",
            OcrCode2 = "CC2",
            OcrCode3 = "CC3",
            OcrCode4 = "CC4",
            OcrCode5 = "CC5",
            SlpCode = 14,
            Segment = "SEG",
            MeasureUnitId = "UN"
        };
        var userFields = new List<UserFieldD>();

        var setting = new Setting
        {
            UseUnitContratSale = true
        };

        var rateio = new MeasurementApportionment
        {
            ContractLineId = 12,
            PrjCode = "PRJ"
        };

        var contrato = new Contract
        {
            AvailableProduct = true
        };

        _contractLineServiceMock
            .Setup(s => s.Get(12))
            .Returns(contractLine);

        _contractLineServiceMock
            .Setup(s => s.GetUserFieldsWithValue(12, eYesNo.Yes))
            .Returns(userFields);

        // With UgpEntry 1, unlike the -1 case further down, the test expects the unit code UN to
        // be looked up and its UomEntry 20 copied to UoMEntry.
        _billingInstallmentEntityLoaderMock
            .Setup(s => s.GetItemToBillDTO("ITEM"))
            .Returns(new ItemToBillDTO
            {
                UgpEntry = 1
            });

        _uoMMasterDataServiceMock
            .Setup(s => s.GetUnitMeasureByUomCode("UN"))
            .Returns(new UoMMasterData
            {
                UomEntry = 20
            });

        var sut = CriaSut();

        sut.SetFieldsByContractLine(documentLine, setting, rateio, contrato);

        Assert.That(documentLine.CostingCode, Is.EqualTo("CC1"));
        Assert.That(documentLine.SalesPersonCode, Is.EqualTo(14));
        Assert.That(documentLine.U_SegRecDLO, Is.EqualTo("SEG"));
        Assert.That(documentLine.MeasureUnit, Is.EqualTo("UN"));
        Assert.That(documentLine.UoMEntry, Is.EqualTo(20));

        // AvailableProduct true from the contract and the apportionment's project code PRJ must
        // reach the helper exactly once, together with the same document line and contract line
        // instances.
        _invoiceLineFacHelperMock.Verify(
            s => s.SetProjectFromProductUnit(
                documentLine,
                contractLine,
                true,
                "PRJ"), Times.Once);

        // The helper must receive the exact list instance returned for the contract line's user
        // fields.
        _userFieldDServiceMock.Verify(
            s => s.FillDocumentLineByUserFields(documentLine, userFields),
            Times.Once);
    }

    [Test]
    public void SetValues_DeveUsarQuantidadeEPrecoDoRateio_QuandoQuantidadeNaoForFracionadaENaoFaturarEmMoedaDoSistema()
    {
        var documentLine = new MarketingDocumentLine();
        var billingLine = new BillingLine();

        // An integral quantity of 3, with no system-currency billing on either contract or
        // setting. Quantity and price come straight from the apportionment, and 12.3456789 is
        // expected rounded to six decimals as 12.345679. The rate 2 is not applied, so
        // NewValueAfterRate keeps its default of 0.
        var rateio = new MeasurementApportionment
        {
            Quantity = 3m,
            DocTotal = 100m,
            PriceUnit = 12.3456789m
        };

        var sut = CriaSut();

        sut.SetValues(documentLine, rateio, new Contract(), new Setting(), billingLine, 2m);

        Assert.That(documentLine.Quantity, Is.EqualTo(3m));
        Assert.That(documentLine.UnitPrice, Is.EqualTo(12.345679m));
        Assert.That(billingLine.NewValueAfterRate, Is.EqualTo(0m));
    }

    /// <summary>
    /// A shared apportionment whose ContractLineId 12 matches the contract line stubbed by
    /// ConfiguraLinhaDoContrato. Only the journal entry id and the account vary, and they decide
    /// whether SetLine sets AccountCode.
    /// </summary>
    private static MeasurementApportionment CriaRateio(int transId, string account) =>
        new()
        {
            Id = 30,
            ItemCode = "ITEM",
            ItemName = "Item faturado",
            DiscPercent = 5m,
            PrjCode = "PRJ",
            UsageId = 9,
            WhsCode = "01",
            ContractLineId = 12,
            MeasurementLineId = 13,
            TransId = transId,
            Account = account,
            Quantity = 2m,
            PriceUnit = 10m
        };

    /// <summary>
    /// Stubs the contract line lookup and an empty user-field list for its Id, so code that reads
    /// the contract line gets an object instead of a null default.
    /// </summary>
    private void ConfiguraLinhaDoContrato(ContractLine contractLine)
    {
        _contractLineServiceMock
            .Setup(s => s.Get(contractLine.Id))
            .Returns(contractLine);

        _contractLineServiceMock
            .Setup(s => s.GetUserFieldsWithValue(contractLine.Id, eYesNo.Yes))
            .Returns([]);
    }

    [Test]
    public void SetLine_DevePreencherDadosDoRateioEContaContabil_QuandoRateioPossuirLancamentoEConta()
    {
        var documentLine = new MarketingDocumentLine();

        ConfiguraLinhaDoContrato(new ContractLine { Id = 12 });

        // Stubbing the helper to return its input lets the assertion confirm that the
        // apportionment's ItemName is what SetLine passes for the description.
        _invoiceLineFacHelperMock
            .Setup(s => s.GetItemDescription("Item faturado"))
            .Returns("Item faturado");

        var sut = CriaSut();

        // TransId 5 with account 1.1.01 is the only combination among the three SetLine tests that
        // is expected to set AccountCode.
        sut.SetLine(documentLine, new Setting(), CriaRateio(5, "1.1.01"), new Contract());

        Assert.That(documentLine.ItemCode, Is.EqualTo("ITEM"));
        Assert.That(documentLine.ItemDescription, Is.EqualTo("Item faturado"));
        Assert.That(documentLine.DiscountPercent, Is.EqualTo(5m));
        Assert.That(documentLine.ProjectCode, Is.EqualTo("PRJ"));
        Assert.That(documentLine.Usage, Is.EqualTo(9));
        Assert.That(documentLine.WarehouseCode, Is.EqualTo("01"));
        Assert.That(documentLine.U_ContractLineId, Is.EqualTo(12));
        Assert.That(documentLine.U_MeasurementLineId, Is.EqualTo(13));
        Assert.That(documentLine.U_MsrApportmntId, Is.EqualTo(30));
        Assert.That(documentLine.AccountCode, Is.EqualTo("1.1.01"));
        // The stubbed contract line has no Segment, and the expected fallback value is "-".
        Assert.That(documentLine.U_SegRecDLO, Is.EqualTo("-"));
    }

    [Test]
    public void SetLine_NaoDeveInformarContaContabil_QuandoRateioNaoPossuirLancamento()
    {
        var documentLine = new MarketingDocumentLine();

        ConfiguraLinhaDoContrato(new ContractLine { Id = 12 });

        var sut = CriaSut();

        // TransId 0 means there is no journal entry, so the account 1.1.01 is expected to be left
        // off the line.
        sut.SetLine(documentLine, new Setting(), CriaRateio(0, "1.1.01"), new Contract());

        Assert.That(documentLine.AccountCode, Is.Null.Or.Empty);
    }

    [Test]
    public void SetLine_NaoDeveInformarContaContabil_QuandoRateioPossuirLancamentoSemConta()
    {
        var documentLine = new MarketingDocumentLine();

        ConfiguraLinhaDoContrato(new ContractLine { Id = 12 });

        var sut = CriaSut();

        // An entry exists but the account is empty, which also leaves AccountCode unset.
        // Null.Or.Empty accepts either default.
        sut.SetLine(documentLine, new Setting(), CriaRateio(5, string.Empty), new Contract());

        Assert.That(documentLine.AccountCode, Is.Null.Or.Empty);
    }

    [Test]
    public void SetFieldsByContractLine_NaoDeveConsultarUnidadeNoSap_QuandoItemForDeGrupoManual()
    {
        var documentLine = new MarketingDocumentLine();

        ConfiguraLinhaDoContrato(new ContractLine
        {
            Id = 12,
            ItemCode = "ITEM",
            MeasureUnitId = "UN"
        });

        // UgpEntry -1 marks a manual unit group. The unit code UN is still expected on the line,
        // but the unit master data must never be queried.
        _billingInstallmentEntityLoaderMock
            .Setup(s => s.GetItemToBillDTO("ITEM"))
            .Returns(new ItemToBillDTO { UgpEntry = -1 });

        var sut = CriaSut();

        sut.SetFieldsByContractLine(
            documentLine,
            new Setting { UseUnitContratSale = true },
            CriaRateio(0, null),
            new Contract());

        Assert.That(documentLine.MeasureUnit, Is.EqualTo("UN"));
        _uoMMasterDataServiceMock.Verify(
            s => s.GetUnitMeasureByUomCode(It.IsAny<string>()),
            Times.Never);
    }

    [Test]
    public void SetFieldsByContractLine_NaoDeveDefinirUnidade_QuandoConfiguracaoNaoUsarUnidadeDeVenda()
    {
        var documentLine = new MarketingDocumentLine();

        ConfiguraLinhaDoContrato(new ContractLine
        {
            Id = 12,
            ItemCode = "ITEM",
            MeasureUnitId = "UN"
        });

        var sut = CriaSut();

        sut.SetFieldsByContractLine(
            documentLine,
            new Setting { UseUnitContratSale = false },
            CriaRateio(0, null),
            new Contract());

        Assert.That(documentLine.MeasureUnit, Is.Null.Or.Empty);
        // With UseUnitContratSale false, the item is never loaded, so the unit branch is skipped
        // before any lookup.
        _billingInstallmentEntityLoaderMock.Verify(
            s => s.GetItemToBillDTO(It.IsAny<string>()),
            Times.Never);
    }

    [Test]
    public void SetInvoiceLine_DeveAdicionarLinhaNoDocumento_QuandoRateioForInformado()
    {
        var document = new MarketingDocument();

        ConfiguraLinhaDoContrato(new ContractLine { Id = 12 });

        var sut = CriaSut();

        // Uses decimal.One as the rate, with a default Setting and Contract. Exactly one line is
        // expected on the document, keeping the apportionment's quantity 2 and price 10 unchanged.
        sut.SetInvoiceLine(document, CriaRateio(0, null), new Setting(), new Contract(), new BillingLine(), decimal.One);

        Assert.That(document.Lines, Has.Count.EqualTo(1));
        Assert.That(document.Lines[0].ItemCode, Is.EqualTo("ITEM"));
        Assert.That(document.Lines[0].Quantity, Is.EqualTo(2m));
        Assert.That(document.Lines[0].UnitPrice, Is.EqualTo(10m));
    }
}
