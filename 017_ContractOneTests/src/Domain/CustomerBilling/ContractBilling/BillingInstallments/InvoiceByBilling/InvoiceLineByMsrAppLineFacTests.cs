using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain.Sbo.MeasuresUnits;
using ContractOne.Domain.Settings;
using ContractOne.Domain.UserFieldsDoc;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;

[TestFixture]
public class InvoiceLineByMsrAppLineFacTests
{
    /// <summary>
    /// The mocks are reassigned in Setup before every test, so stubs and recorded calls from one
    /// test cannot reach another.
    /// </summary>
    private Mock<IBillingInstallmentEntityLoader> _billingInstallmentEntityLoaderMock = null!;
    private Mock<IInvoiceLineFacHelper> _invoiceLineFacHelperMock = null!;
    private Mock<IMeasurementLineService> _measurementLineServiceMock = null!;
    private Mock<IUoMMasterDataService> _uoMMasterDataServiceMock = null!;
    private Mock<IContractLineService> _contractLineServiceMock = null!;
    private Mock<IUserFieldDService> _userFieldDServiceMock = null!;

    [SetUp]
    public void Setup()
    {
        _billingInstallmentEntityLoaderMock = new Mock<IBillingInstallmentEntityLoader>();
        _invoiceLineFacHelperMock = new Mock<IInvoiceLineFacHelper>();
        _measurementLineServiceMock = new Mock<IMeasurementLineService>();
        _uoMMasterDataServiceMock = new Mock<IUoMMasterDataService>();
        _contractLineServiceMock = new Mock<IContractLineService>();
        _userFieldDServiceMock = new Mock<IUserFieldDService>();

        // Quantities below 1 become 1 and others pass through unchanged, for example 0.5 gives 1
        // and 4 gives 4; the rate test's expected quantity depends on this stub.
        _invoiceLineFacHelperMock.Setup(s => s.GetQuantity(It.IsAny<decimal>())).Returns((decimal q) => q < 1 ? 1 : q);
        // Every contract line lookup returns a line with the requested id and fixed values:
        // salesperson 11, segment SEG, item ITEM, unit UN. Tests that need other values override
        // this per id.
        _contractLineServiceMock.Setup(s => s.Get(It.IsAny<int>())).Returns((int id) => new ContractLine
        {
            Id = id,
            SlpCode = 11,
            Segment = "SEG",
            ItemCode = "ITEM",
            MeasureUnitId = "UN"
        });
        // Contract lines report no user fields with values, so only the measurement line fields
        // set up in a test reach the document line.
        _contractLineServiceMock.Setup(s => s.GetUserFieldsWithValue(It.IsAny<int>(), eYesNo.Yes)).Returns(new List<UserFieldD>());
    }

    /// <summary>
    /// The subject receives each mock's Object, so stubs a test adds afterwards on those mocks
    /// still apply to calls made through it.
    /// </summary>
    private InvoiceLineByMsrAppLineFac CriaSut()
    {
        return new InvoiceLineByMsrAppLineFac(_billingInstallmentEntityLoaderMock.Object, _invoiceLineFacHelperMock.Object, _measurementLineServiceMock.Object, _uoMMasterDataServiceMock.Object, _contractLineServiceMock.Object, _userFieldDServiceMock.Object);
    }

    /// <summary>
    /// PriceUnit is derived as total divided by quantity, with zero guarded to avoid division by
    /// zero. The defaults 2 and 20 give 10. Billing type defaults to Measurement, which is the
    /// branch that reads measurement line fields.
    /// </summary>
    private static MeasurementApportionmentLine CriaLinha(string ocrCode = "CC1", decimal quantidade = 2m, decimal total = 20m, BillingTypeEnum tipo = BillingTypeEnum.Measurement)
    {
        return new MeasurementApportionmentLine
        {
            MeasurementApportionmentId = 30,
            ContractLineId = 12,
            MeasurementLineId = 13,
            ItemCode = "ITEM",
            ItemName = "Item faturado",
            UsageId = 9,
            WhsCode = "01",
            DiscPercent = 5m,
            PrjCode = "PRJ",
            OcrCode = ocrCode,
            OcrCode2 = "CC2",
            OcrCode3 = "CC3",
            OcrCode4 = "CC4",
            OcrCode5 = "CC5",
            Quantity = quantidade,
            PriceUnit = quantidade == 0 ? 0 : total / quantidade,
            LineTotal = total,
            BillingTypeEnum = tipo
        };
    }

    /// <summary>
    /// The apportionment Id 30 matches the MeasurementApportionmentId of lines from CriaLinha.
    /// </summary>
    private static MeasurementApportionment CriaRateio(params MeasurementApportionmentLine[] linhas)
    {
        var rateio = new MeasurementApportionment { Id = 30 };
        rateio.Lines.AddRange(linhas);
        return rateio;
    }

    [Test]
    public void SetValues_DeveLancarExcecao_QuandoSomaDasQuantidadesAgrupadasForZero()
    {
        // Both lines share every key value, so Single confirms exactly one group. The group's
        // quantities are 0 + 0 = 0, which is the case SetValues must reject. The key leaves out
        // OcrCode5.
        var group = new[]
            {
                new MeasurementApportionmentLine { Quantity = 0m, LineTotal = 10m, UsageId = 1, ItemCode = "ITEM", OcrCode = "1" },
                new MeasurementApportionmentLine { Quantity = 0m, LineTotal = 15m, UsageId = 1, ItemCode = "ITEM", OcrCode = "1" }
            }
            .GroupBy(c => new { c.UsageId, c.ItemCode, c.OcrCode, c.OcrCode2, c.OcrCode3, c.OcrCode4 })
            .Single();

        MarketingDocumentLine documentLine = new();

        var sut = CriaSut();
        // Assert.Throws requires the exact Exception type, so a derived exception type would fail
        // this test.
        var resultado = Assert.Throws<Exception>(() => sut.SetValues(documentLine, group));

        Assert.That(resultado.Message, Is.EqualTo("Erro ao somar linhas para lançamento agrupado, a soma da quantidades é zero"));
    }

    [Test]
    public void SetValues_DeveSomarQuantidadesETotais_QuandoGrupoPossuirQuantidade()
    {
        // Both lines fall in one group (same usage, item and costing codes), giving quantity 2 + 1
        // = 3 and total 20 + 15 = 35.
        var grupo = new[]
            {
                CriaLinha("CC1", 2m, 20m),
                CriaLinha("CC1", 1m, 15m)
            }
            .GroupBy(c => new { c.UsageId, c.ItemCode, c.OcrCode, c.OcrCode2, c.OcrCode3, c.OcrCode4 })
            .Single();

        MarketingDocumentLine documentLine = new();

        var sut = CriaSut();
        sut.SetValues(documentLine, grupo);

        Assert.That(documentLine.Quantity, Is.EqualTo(3m));
        // 35 / 3 = 11.6666..., so the expected 11.666667 means the unit price is rounded to six
        // decimals.
        Assert.That(documentLine.UnitPrice, Is.EqualTo(11.666667m));
    }

    [Test]
    public void SetValues_DeveAplicarRateNaLinha_QuandoContratoFaturarEmMoedaDoSistema()
    {
        MarketingDocumentLine documentLine = new();
        BillingLine billingLine = new();
        // Quantity 0.5 is fractional and the helper stub raises it to 1. With both the contract
        // and the setting billing in system currency and a rate of 2, the expected unit price and
        // NewValueAfterRate of 200 equal LineTotal 100 × 2 over quantity 1.
        MeasurementApportionmentLine rateioLine = new()
        {
            Quantity = 0.5m,
            LineTotal = 100m,
            PriceUnit = 10m
        };

        Contract contract = new()
        {
            BillinginSystemCurrency = true
        };

        Setting setting = new()
        {
            BillingSystemCurrency = true
        };

        var sut = CriaSut();
        sut.SetValues(documentLine, rateioLine, contract, setting, billingLine, 2m);

        Assert.That(documentLine.Quantity, Is.EqualTo(1m));
        Assert.That(documentLine.UnitPrice, Is.EqualTo(200m));
        Assert.That(billingLine.NewValueAfterRate, Is.EqualTo(200m));
    }

    [Test]
    public void SetValues_DeveUsarQuantidadeEPrecoDaLinha_QuandoQuantidadeNaoForFracionadaENaoFaturarEmMoedaDoSistema()
    {
        MarketingDocumentLine documentLine = new();
        BillingLine billingLine = new();
        // A whole quantity of 4 with default contract and setting keeps the line's own quantity
        // and PriceUnit 25. The rate of 2 is not applied, and NewValueAfterRate stays at its
        // default 0.
        MeasurementApportionmentLine rateioLine = new()
        {
            Quantity = 4m,
            LineTotal = 100m,
            PriceUnit = 25m
        };

        var sut = CriaSut();
        sut.SetValues(documentLine, rateioLine, new Contract(), new Setting(), billingLine, 2m);

        Assert.That(documentLine.Quantity, Is.EqualTo(4m));
        Assert.That(documentLine.UnitPrice, Is.EqualTo(25m));
        Assert.That(billingLine.NewValueAfterRate, Is.EqualTo(0m));
    }

    [Test]
    public void SetInvoiceLine_DeveAgruparLinhasPorItemUtilizacaoECentroDeCusto_QuandoConfiguracaoAgruparItens()
    {
        MarketingDocument document = new();
        // Two lines share CC1 and one has CC9, so grouping gives two document lines. The sequence
        // assertion also fixes their order as first appearance: CC1 with 2 + 2 = 4, then CC9 with
        // 2.
        var rateio = CriaRateio(
            CriaLinha("CC1", 2m, 20m),
            CriaLinha("CC1", 2m, 20m),
            CriaLinha("CC9", 2m, 20m));

        var sut = CriaSut();
        sut.SetInvoiceLine(document, rateio, new Setting { GroupApportionmentItem = true }, new Contract(), new BillingLine(), 1m);

        Assert.That(document.Lines.Select(l => l.CostingCode), Is.EqualTo(new[] { "CC1", "CC9" }));
        Assert.That(document.Lines[0].Quantity, Is.EqualTo(4m));
        Assert.That(document.Lines[1].Quantity, Is.EqualTo(2m));
    }

    [Test]
    public void SetInvoiceLine_DeveCriarUmaLinhaPorLinhaDoRateio_QuandoConfiguracaoNaoAgruparItens()
    {
        MarketingDocument document = new();
        // Without grouping, each apportionment line gives its own document line, even the two
        // identical CC1 lines, so 3 lines are expected.
        var rateio = CriaRateio(
            CriaLinha("CC1", 2m, 20m),
            CriaLinha("CC1", 2m, 20m),
            CriaLinha("CC9", 2m, 20m));

        var sut = CriaSut();
        sut.SetInvoiceLine(document, rateio, new Setting { GroupApportionmentItem = false }, new Contract(), new BillingLine(), 1m);

        Assert.That(document.Lines, Has.Count.EqualTo(3));
    }

    [Test]
    public void SetLine_DevePreencherDadosDaLinhaECamposDaMedicao_QuandoLinhaForFaturamentoPorMedicao()
    {
        MarketingDocumentLine documentLine = new();
        List<UserFieldD> msrLineFields = [new UserFieldD { FieldName = "U_MSRLN" }];
        _invoiceLineFacHelperMock.Setup(s => s.GetItemDescription("Item faturado")).Returns("Item faturado");

        _measurementLineServiceMock.Setup(s => s.GetUserFieldsWithValue(13, eYesNo.Yes)).Returns(msrLineFields);

        // A nonzero TransId together with a non-empty Account is the case where the document
        // line's AccountCode is taken from the apportionment.
        MeasurementApportionment rateio = new()
        {
            TransId = 5,
            Account = "1.1.01"
        };

        var sut = CriaSut();
        sut.SetLine(documentLine, new Setting(), CriaLinha("CC1", 2m, 20m), new Contract(), rateio);

        Assert.That(documentLine.ItemCode, Is.EqualTo("ITEM"));
        Assert.That(documentLine.ItemDescription, Is.EqualTo("Item faturado"));
        Assert.That(documentLine.DiscountPercent, Is.EqualTo(5m));
        Assert.That(documentLine.ProjectCode, Is.EqualTo("PRJ"));
        Assert.That(documentLine.Usage, Is.EqualTo(9));
        Assert.That(documentLine.WarehouseCode, Is.EqualTo("01"));
        Assert.That(documentLine.U_ContractLineId, Is.EqualTo(12));
        Assert.That(documentLine.U_MeasurementLineId, Is.EqualTo(13));
        Assert.That(documentLine.U_MsrApportmntId, Is.EqualTo(30));
        Assert.That(documentLine.CostingCode, Is.EqualTo("CC1"));
        Assert.That(documentLine.CostingCode2, Is.EqualTo("CC2"));
        Assert.That(documentLine.CostingCode3, Is.EqualTo("CC3"));
        Assert.That(documentLine.CostingCode4, Is.EqualTo("CC4"));
        Assert.That(documentLine.CostingCode5, Is.EqualTo("CC5"));
        Assert.That(documentLine.AccountCode, Is.EqualTo("1.1.01"));
        _userFieldDServiceMock.Verify(s => s.FillDocumentLineByUserFields(documentLine, msrLineFields), Times.Once);
    }

    [Test]
    public void SetLine_NaoDevePreencherContaNemCamposDaMedicao_QuandoLinhaNaoForPorMedicaoERateioSemLancamento()
    {
        MarketingDocumentLine documentLine = new();
        // TransId 0 leaves AccountCode empty even though Account is set. The Installment billing
        // type means measurement line fields are never requested.
        MeasurementApportionment rateio = new()
        {
            TransId = 0,
            Account = "1.1.01"
        };

        var sut = CriaSut();
        sut.SetLine(documentLine, new Setting(), CriaLinha("CC1", 2m, 20m, BillingTypeEnum.Installment), new Contract(), rateio);

        Assert.That(documentLine.AccountCode, Is.Null.Or.Empty);
        _measurementLineServiceMock.Verify(s => s.GetUserFieldsWithValue(It.IsAny<int>(), It.IsAny<eYesNo>()), Times.Never);
    }

    [Test]
    public void SetLine_NaoDevePreencherConta_QuandoRateioPossuirLancamentoSemConta()
    {
        MarketingDocumentLine documentLine = new();
        // A nonzero TransId alone is not enough: with an empty Account, AccountCode stays null or
        // empty.
        MeasurementApportionment rateio = new()
        {
            TransId = 5,
            Account = string.Empty
        };

        var sut = CriaSut();
        sut.SetLine(documentLine, new Setting(), CriaLinha("CC1", 2m, 20m), new Contract(), rateio);

        Assert.That(documentLine.AccountCode, Is.Null.Or.Empty);
    }

    [Test]
    public void SetFieldsByContractLine_NaoDeveConsultarUnidadeNoSap_QuandoItemForDeGrupoManual()
    {
        MarketingDocumentLine documentLine = new();
        // With UseUnitContratSale on and the item reporting UgpEntry -1, the unit comes straight
        // from the contract line stub ("UN"). The unit-of-measure lookup by code is never called.
        _billingInstallmentEntityLoaderMock.Setup(s => s.GetItemToBillDTO("ITEM")).Returns(new ItemToBillDTO { UgpEntry = -1 });

        var sut = CriaSut();
        sut.SetFieldsByContractLine(documentLine, new Setting { UseUnitContratSale = true }, CriaLinha("CC1", 2m, 20m), new Contract());

        Assert.That(documentLine.MeasureUnit, Is.EqualTo("UN"));
        _uoMMasterDataServiceMock.Verify(s => s.GetUnitMeasureByUomCode(It.IsAny<string>()), Times.Never);
    }

    [Test]
    public void SetFieldsByContractLine_DeveUsarHifenNoSegmento_QuandoLinhaDoContratoNaoPossuirSegmento()
    {
        MarketingDocumentLine documentLine = new();
        // This overrides the Setup stub for id 12 with a null segment, which the subject must
        // replace with "-". With UseUnitContratSale off, the item lookup is expected never to run.
        _contractLineServiceMock.Setup(s => s.Get(12)).Returns(new ContractLine { Id = 12, Segment = null });

        var sut = CriaSut();
        sut.SetFieldsByContractLine(documentLine, new Setting { UseUnitContratSale = false }, CriaLinha("CC1", 2m, 20m), new Contract());

        Assert.That(documentLine.U_SegRecDLO, Is.EqualTo("-"));
        _billingInstallmentEntityLoaderMock.Verify(s => s.GetItemToBillDTO(It.IsAny<string>()), Times.Never);
    }
}
