/*
 * Tests the service that reads and stores measurement apportionment lines through a repository and
 * builds new lines from a measurement. One group checks that lookups and writes go straight to a
 * mocked repository. The rest check two factory methods. One splits a measurement line by an
 * apportionment's percentage and takes item, usage and warehouse from the apportionment. The other
 * copies the whole measurement line. Shared fixtures supply fixed numbers: a total of 1000, a unit
 * price of 200, an apportionment of 40 percent and an apportionment price of 50. Every expected
 * amount below is traced from those numbers.
 */
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;

[TestFixture]
public class MeasurementApportionmentLineServiceTests
{
    /// <summary>
    /// Mocked repository behind the service under test, used both to stub reads and to verify
    /// writes.
    /// </summary>
    private Mock<IMeasurementApportionmentLineRepository> _repositoryMock;
    private MeasurementApportionmentLineService _sut;

    /// <summary>
    /// Runs before each test, so each test gets a fresh mock and service and Verify counts from one
    /// test do not carry into another.
    /// </summary>
    [SetUp]
    public void Setup()
    {
        _repositoryMock = new Mock<IMeasurementApportionmentLineRepository>();
        _sut = new MeasurementApportionmentLineService(_repositoryMock.Object);
    }

    /// <summary>
    /// The Id 10 and ContractId 20 set here are the values the factory tests expect to be copied
    /// onto the result.
    /// </summary>
    private static Measurement CriaMedicao() =>
        new()
        {
            Id = 10,
            ContractId = 20
        };

    /// <summary>
    /// Base measurement line: total 1000 at unit price 200, measured by value, with distinct item,
    /// usage and warehouse values so tests can tell whether a result field came from this line or
    /// from the apportionment.
    /// </summary>
    private static MeasurementLine CriaLinhaDaMedicao(BillingTypeEnum tipoFaturamento = BillingTypeEnum.Measurement) =>
        new()
        {
            Id = 11,
            ContractLineId = 21,
            MeasurementTotal = 1000,
            PriceUnit = 200,
            UsageId = 8,
            ItemCode = "ITEM02",
            ItemName = "Item da Medição",
            ContractLineItemDesc = "Descrição do item no contrato",
            OcrCode = "CC1",
            OcrCode2 = "CC2",
            OcrCode3 = "CC3",
            OcrCode4 = "CC4",
            OcrCode5 = "CC5",
            WhsCode = "02",
            PrjCode = "PRJ01",
            MeasurementByEnum = MeasurementByEnum.ByValue,
            BillingTypeEnum = tipoFaturamento
        };

    /// <summary>
    /// Base apportionment: 40 percent at unit price 50, so a 1000 total splits to 400 and 400 / 50
    /// gives quantity 8.
    /// </summary>
    private static Apportionment CriaRateio() =>
        new()
        {
            Percentage = 40,
            PriceUnit = 50,
            Usages = 9,
            ItemCode = "ITEM01",
            ItemName = "Item do Rateio",
            WhsCode = "01"
        };

    /// <summary>
    /// Calls the split factory, falling back to the default apportionment and a default Setting
    /// when a test passes null.
    /// </summary>
    private MeasurementApportionmentLine CriaLinhaParaLiberacao(
        MeasurementLine linha,
        Apportionment rateio = null,
        Setting configuracao = null) =>
        _sut.CreateMeasurementApportionmentLineToAllow(
            CriaMedicao(),
            linha,
            rateio ?? CriaRateio(),
            configuracao ?? new Setting());

    /// <summary>
    /// Calls the factory that copies the whole measurement line, with a default Setting unless one
    /// is given.
    /// </summary>
    private MeasurementApportionmentLine CriaLinhaPelasLinhasDaMedicao(
        MeasurementLine linha,
        Setting configuracao = null) =>
        _sut.CreateMeasurementApportionmentLineByMeasurementLines(
            CriaMedicao(),
            linha,
            configuracao ?? new Setting());
    
    [Test]
    public void Get_DeveRetornarLinhaDoRepositorio_QuandoInformadoCodigoDaLinha()
    {
        var esperado = new MeasurementApportionmentLine { Id = 3 };
        _repositoryMock.Setup(r => r.Get(3)).Returns(esperado);

        var result = _sut.Get(3);

        // SameAs requires the very instance returned by the repository, not an equal copy.
        Assert.That(result, Is.SameAs(esperado));
    }

    [Test]
    public void Get_DeveRetornarNulo_QuandoLinhaNaoForEncontradaNoRepositorio()
    {
        // Any id returns null, so this checks that the service hands a missing line back as null
        // rather than throwing.
        _repositoryMock.Setup(r => r.Get(It.IsAny<int>())).Returns((MeasurementApportionmentLine)null);

        var result = _sut.Get(3);

        Assert.That(result, Is.Null);
    }
    
    [Test]
    public void GetByMeasurementApportionmentId_DeveRetornarLinhasDoRateio_QuandoInformadoCodigoDoRateio()
    {
        var esperado = new List<MeasurementApportionmentLine>
        {
            new()
            {
                MeasurementApportionmentId = 5
            }
        };
        _repositoryMock.Setup(r => r.GetByMeasurementApportionmentId(5)).Returns(esperado);

        var result = _sut.GetByMeasurementApportionmentId(5);

        // The list from the repository is expected back as the same instance.
        Assert.That(result, Is.SameAs(esperado));
    }

    [Test]
    public void Add_DeveAdicionarLinhaNoRepositorio_QuandoInformadaLinha()
    {
        var linha = new MeasurementApportionmentLine();

        _sut.Add(linha);

        // Exactly one Add call with the given line; a second call would also fail this check.
        _repositoryMock.Verify(r => r.Add(linha), Times.Once);
    }
    
    [Test]
    public void Update_DeveAtualizarLinhaNoRepositorio_QuandoInformadaLinha()
    {
        var linha = new MeasurementApportionmentLine();

        _sut.Update(linha);

        _repositoryMock.Verify(r => r.Update(linha), Times.Once);
    }
    
    [Test]
    public void CreateMeasurementApportionmentLineToAllow_DevePreencherDadosDaMedicaoEDoRateio_QuandoLinhaForCriada()
    {
        var linhaDaMedicao = CriaLinhaDaMedicao();

        var result = CriaLinhaParaLiberacao(linhaDaMedicao);

        Assert.Multiple(() =>
        {
            Assert.That(result.MeasurementId, Is.EqualTo(10));
            Assert.That(result.ContractId, Is.EqualTo(20));
            Assert.That(result.MeasurementLineId, Is.EqualTo(11));
            Assert.That(result.ContractLineId, Is.EqualTo(21));
            // The 9 comes from the apportionment's Usages, not the line's UsageId of 8, while the
            // OCR codes and PrjCode come from the measurement line.
            Assert.That(result.UsageId, Is.EqualTo(9));
            Assert.That(result.BillingTypeEnum, Is.EqualTo(BillingTypeEnum.Measurement));
            Assert.That(result.ItemCode, Is.EqualTo("ITEM01"));
            Assert.That(result.ItemName, Is.EqualTo("Item do Rateio"));
            Assert.That(result.OcrCode, Is.EqualTo("CC1"));
            Assert.That(result.OcrCode2, Is.EqualTo("CC2"));
            Assert.That(result.OcrCode3, Is.EqualTo("CC3"));
            Assert.That(result.OcrCode4, Is.EqualTo("CC4"));
            Assert.That(result.OcrCode5, Is.EqualTo("CC5"));
            // Warehouse "01" comes from the apportionment, overriding the line's "02".
            Assert.That(result.WhsCode, Is.EqualTo("01"));
            Assert.That(result.PrjCode, Is.EqualTo("PRJ01"));
        });
    }

    [Test]
    public void CreateMeasurementApportionmentLineToAllow_DeveCalcularTotalPeloPercentualEAplicarDesconto_QuandoNaoConsiderarGarantidoNemGrossUp()
    {
        var linhaDaMedicao = CriaLinhaDaMedicao();
        linhaDaMedicao.DiscPercentInstallment = 10;

        var result = CriaLinhaParaLiberacao(linhaDaMedicao);

        Assert.Multiple(() =>
        {
            // 1000 × 40% = 400, quantity 400 / 50 = 8, and discount 400 × 10% = 40.
            Assert.That(result.LineTotal, Is.EqualTo(400m));
            Assert.That(result.PriceUnit, Is.EqualTo(50m));
            Assert.That(result.Quantity, Is.EqualTo(8m));
            Assert.That(result.DiscPercent, Is.EqualTo(10m));
            Assert.That(result.DiscValue, Is.EqualTo(40m));
            Assert.That(result.UseGrossUp, Is.False);
        });
    }

    [Test]
    public void CreateMeasurementApportionmentLineToAllow_DeveCalcularTotalPeloValorAposGarantido_QuandoLinhaConsiderarGarantidoDoProprietarioNoPedido()
    {
        var linhaDaMedicao = CriaLinhaDaMedicao();
        linhaDaMedicao.ConsiderGuaranteedOwnerValueInOrder = true;
        // With the guaranteed-owner flag set, the split is taken from this 2000 instead of
        // MeasurementTotal.
        linhaDaMedicao.TotalAfterGuaranteedOwnerValue = 2000;

        var result = CriaLinhaParaLiberacao(linhaDaMedicao);

        Assert.Multiple(() =>
        {
            // 2000 × 40% = 800, the unit price becomes the full 2000, and quantity is 800 / 2000 =
            // 0.4.
            Assert.That(result.LineTotal, Is.EqualTo(800m));
            Assert.That(result.PriceUnit, Is.EqualTo(2000m));
            Assert.That(result.Quantity, Is.EqualTo(0.4m));
        });
    }

    [Test]
    public void CreateMeasurementApportionmentLineToAllow_DeveArredondarTotalEmSeisCasasDecimais_QuandoPercentualGerarDizima()
    {
        var linhaDaMedicao = CriaLinhaDaMedicao();
        linhaDaMedicao.MeasurementTotal = 100;
        var rateio = CriaRateio();
        // 100 × 33.33333355% = 33.33333355, which the expected value shows rounded to six decimals
        // as 33.333334.
        rateio.Percentage = 33.33333355m;

        var result = CriaLinhaParaLiberacao(linhaDaMedicao, rateio);

        Assert.That(result.LineTotal, Is.EqualTo(33.333334m));
    }

    [Test]
    public void CreateMeasurementApportionmentLineToAllow_DeveAplicarGrossUpSemPreencherDesconto_QuandoLinhaUtilizarGrossUp()
    {
        var linhaDaMedicao = CriaLinhaDaMedicao();
        linhaDaMedicao.UseGrossUp = true;
        linhaDaMedicao.GrossUpValue = 100;
        linhaDaMedicao.GrossUpPercent = 11.11m;
        linhaDaMedicao.DiscPercentInstallment = 10;
        var rateio = CriaRateio();
        rateio.Percentage = 50;

        var result = CriaLinhaParaLiberacao(linhaDaMedicao, rateio);

        Assert.Multiple(() =>
        {
            Assert.That(result.UseGrossUp, Is.True);
            // The gross-up value is split by the same percentage: 100 × 50% = 50.
            Assert.That(result.GrossUpValue, Is.EqualTo(50m));
            Assert.That(result.GrossUpPercent, Is.EqualTo(11.11m));
            Assert.That(result.ValueProvisionBeforeGrossUp, Is.EqualTo(405m));
            // The expected line total is the provision of 405 plus the apportioned gross-up of 50,
            // while the discount fields stay at zero even though the line carries a 10%
            // installment discount.
            Assert.That(result.LineTotal, Is.EqualTo(455m));
            Assert.That(result.DiscPercent, Is.Zero);
            Assert.That(result.DiscValue, Is.Zero);
        });
    }

    [Test]
    public void CreateMeasurementApportionmentLineToAllow_DeveUsarNomeAlternativoDoItem_QuandoRateioPossuirNomeAlternativo()
    {
        var rateio = CriaRateio();
        rateio.AlternativeItemName = "Nome Alternativo";

        var result = CriaLinhaParaLiberacao(CriaLinhaDaMedicao(), rateio);

        // The alternative name replaces the apportionment's ItemName when it is set.
        Assert.That(result.ItemName, Is.EqualTo("Nome Alternativo"));
    }

    [Test]
    public void CreateMeasurementApportionmentLineToAllow_DeveUsarQuantidadeUmEPrecoIgualAoTotal_QuandoFaturamentoForPorCalculo()
    {
        var linhaDaMedicao = CriaLinhaDaMedicao(BillingTypeEnum.Calculation);

        var result = CriaLinhaParaLiberacao(linhaDaMedicao);

        // For calculation billing the quantity is forced to 1 and the unit price equals the 400
        // line total.
        Assert.That(result.Quantity, Is.EqualTo(1m));
        Assert.That(result.PriceUnit, Is.EqualTo(400m));
    }

    /// <summary>
    /// Each installment-like billing type is run with the setting off and should collapse to
    /// quantity 1 at the line total.
    /// </summary>
    [TestCase(BillingTypeEnum.Installment)]
    [TestCase(BillingTypeEnum.Recurrence)]
    [TestCase(BillingTypeEnum.MeasuredInstallment)]
    public void
        CreateMeasurementApportionmentLineToAllow_DeveUsarQuantidadeUmEPrecoIgualAoTotal_QuandoFaturamentoParceladoNaoConsiderarQuantidadeCalculada(
            BillingTypeEnum tipoFaturamento) {
        var linhaDaMedicao = CriaLinhaDaMedicao(tipoFaturamento);
        var configuracao = new Setting
        {
            ConsiderCalculatedQuantityWhenReleasing = false
        };

        var result = CriaLinhaParaLiberacao(linhaDaMedicao, null, configuracao);

        // With ConsiderCalculatedQuantityWhenReleasing false, the computed quantity of 8 at 50 is
        // replaced by 1 at 400.
        Assert.That(result.Quantity, Is.EqualTo(1m));
        Assert.That(result.PriceUnit, Is.EqualTo(400m));
    }

    [Test]
    public void
        CreateMeasurementApportionmentLineToAllow_DeveManterQuantidadeCalculada_QuandoFaturamentoParceladoConsiderarQuantidadeCalculada()
    {
        var linhaDaMedicao = CriaLinhaDaMedicao(BillingTypeEnum.Installment);
        var configuracao = new Setting
        {
            ConsiderCalculatedQuantityWhenReleasing = true
        };

        var result = CriaLinhaParaLiberacao(linhaDaMedicao, null, configuracao);

        // With the setting on, the quantity of 8 and price of 50, derived from the apportionment
        // price, are kept.
        Assert.That(result.Quantity, Is.EqualTo(8m));
        Assert.That(result.PriceUnit, Is.EqualTo(50m));
    }

    [Test]
    public void CreateMeasurementApportionmentLineToAllow_DeveUsarQuantidadeDaMedicaoERecalcularPreco_QuandoMedicaoForPorQuantidade()
    {
        var linhaDaMedicao = CriaLinhaDaMedicao();
        linhaDaMedicao.MeasurementByEnum = MeasurementByEnum.ByQuantity;
        // When measuring by quantity, the measured quantity is used in place of the price-derived
        // one.
        linhaDaMedicao.MeasurementQuantityTotal = 3;

        var result = CriaLinhaParaLiberacao(linhaDaMedicao);

        Assert.That(result.Quantity, Is.EqualTo(3m));
        // The price is recomputed as 400 / 3 = 133.333333, kept to six decimals.
        Assert.That(result.PriceUnit, Is.EqualTo(133.333333m));
    }

    [Test]
    public void CreateMeasurementApportionmentLineToAllow_DeveManterPrecoDoRateio_QuandoQuantidadeMedidaForZero()
    {
        var linhaDaMedicao = CriaLinhaDaMedicao();
        linhaDaMedicao.MeasurementByEnum = MeasurementByEnum.ByQuantity;
        // A zero measured quantity would divide by zero, so the price must fall back to the
        // apportionment price.
        linhaDaMedicao.MeasurementQuantityTotal = 0;

        var result = CriaLinhaParaLiberacao(linhaDaMedicao);

        // The quantity is taken as 0 as measured, and the unit price stays at the apportionment's
        // 50.
        Assert.That(result.Quantity, Is.EqualTo(0m));
        Assert.That(result.PriceUnit, Is.EqualTo(50m));
    }

    [Test]
    public void CreateMeasurementApportionmentLineByMeasurementLines_DevePreencherDadosDaLinhaDaMedicao_QuandoLinhaForCriada()
    {
        var linhaDaMedicao = CriaLinhaDaMedicao();
        linhaDaMedicao.DiscPercentInstallment = 10;

        var result = CriaLinhaPelasLinhasDaMedicao(linhaDaMedicao);

        Assert.Multiple(() =>
        {
            Assert.That(result.MeasurementId, Is.EqualTo(10));
            Assert.That(result.ContractId, Is.EqualTo(20));
            Assert.That(result.MeasurementLineId, Is.EqualTo(11));
            Assert.That(result.ContractLineId, Is.EqualTo(21));
            // Without an apportionment the whole 1000 is kept at the line's price of 200, giving
            // quantity 1000 / 200 = 5 and a discount of 1000 × 10% = 100.
            Assert.That(result.LineTotal, Is.EqualTo(1000m));
            Assert.That(result.PriceUnit, Is.EqualTo(200m));
            Assert.That(result.Quantity, Is.EqualTo(5m));
            // Here usage, item, warehouse and name come from the measurement line itself, and the
            // contract line's description goes to AlternativeDescription.
            Assert.That(result.UsageId, Is.EqualTo(8));
            Assert.That(result.BillingTypeEnum, Is.EqualTo(BillingTypeEnum.Measurement));
            Assert.That(result.ItemCode, Is.EqualTo("ITEM02"));
            Assert.That(result.ItemName, Is.EqualTo("Item da Medição"));
            Assert.That(result.AlternativeDescription, Is.EqualTo("Descrição do item no contrato"));
            Assert.That(result.OcrCode, Is.EqualTo("CC1"));
            Assert.That(result.OcrCode2, Is.EqualTo("CC2"));
            Assert.That(result.OcrCode3, Is.EqualTo("CC3"));
            Assert.That(result.OcrCode4, Is.EqualTo("CC4"));
            Assert.That(result.OcrCode5, Is.EqualTo("CC5"));
            Assert.That(result.WhsCode, Is.EqualTo("02"));
            Assert.That(result.DiscPercent, Is.EqualTo(10m));
            Assert.That(result.DiscValue, Is.EqualTo(100m));
            Assert.That(result.PrjCode, Is.EqualTo("PRJ01"));
        });
    }

    [Test]
    public void CreateMeasurementApportionmentLineByMeasurementLines_DeveUsarPrecoDoItemDaLista_QuandoLinhaForOriginadaDeListaDeItens()
    {
        var linhaDaMedicao = CriaLinhaDaMedicao();
        linhaDaMedicao.IsListItemOrigin = true;
        // For a line that originates from an item list, the contract line's item price is used
        // instead of the line's 200.
        linhaDaMedicao.ContractLineItemPrice = 250;

        var result = CriaLinhaPelasLinhasDaMedicao(linhaDaMedicao);

        Assert.That(result.PriceUnit, Is.EqualTo(250m));
        // 1000 / 250 = 4.
        Assert.That(result.Quantity, Is.EqualTo(4m));
    }

    [Test]
    public void CreateMeasurementApportionmentLineByMeasurementLines_DeveUsarQuantidadeUm_QuandoPrecoUnitarioForZero()
    {
        var linhaDaMedicao = CriaLinhaDaMedicao();
        // A zero unit price cannot divide the total, so the quantity is expected to fall back to
        // 1.
        linhaDaMedicao.PriceUnit = 0;

        var result = CriaLinhaPelasLinhasDaMedicao(linhaDaMedicao);

        Assert.That(result.Quantity, Is.EqualTo(1m));
    }

    [Test]
    public void CreateMeasurementApportionmentLineByMeasurementLines_DeveUsarQuantidadeUmEPrecoIgualAoTotal_QuandoFaturamentoForPorCalculo()
    {
        var linhaDaMedicao = CriaLinhaDaMedicao(BillingTypeEnum.Calculation);

        var result = CriaLinhaPelasLinhasDaMedicao(linhaDaMedicao);

        Assert.That(result.Quantity, Is.EqualTo(1m));
        // Quantity 1 at the full 1000 total.
        Assert.That(result.PriceUnit, Is.EqualTo(1000m));
    }

    [Test]
    public void CreateMeasurementApportionmentLineByMeasurementLines_DeveUsarQuantidadeDaMedicao_QuandoMedicaoForPorQuantidade()
    {
        var linhaDaMedicao = CriaLinhaDaMedicao();
        linhaDaMedicao.MeasurementByEnum = MeasurementByEnum.ByQuantity;
        linhaDaMedicao.MeasurementQuantityTotal = 4;

        var result = CriaLinhaPelasLinhasDaMedicao(linhaDaMedicao);

        Assert.That(result.Quantity, Is.EqualTo(4m));
        // The measured quantity of 4 is used, and the price is recomputed as 1000 / 4 = 250.
        Assert.That(result.PriceUnit, Is.EqualTo(250m));
    }
}
