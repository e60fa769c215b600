/*
 * Unit tests for BillingLineService, run against a strict mock of IBillingLineRepository that is
 * rebuilt before each test. Get, GetByBillingId, Add and Update are checked to pass their argument
 * to the matching repository member exactly once, and the reads are checked to hand back the
 * repository's own object, including the null and empty-list cases.
 * CreateBillingLineByMeasurementApportionment is checked to copy every field of a measurement
 * apportionment onto a new billing line, both with and without gross up, without calling the
 * repository at all.
 */
namespace ContractOne.Tests.Domain.Billings.BillingLines;

using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.MeasurementApportionments;

using Moq;

using NUnit.Framework;

/// <summary>
/// Cobre o servico de itens de faturamento de medicoes usado nas notas de SO.
/// </summary>
[TestFixture]
public class BillingLineServiceTests {
    #region Constantes

    /// <summary>
    /// Each identifier constant has a different value, so if the service copied a field from the
    /// wrong source property, the matching assert would see a different number and fail.
    /// </summary>
    private const int CodigoLinha = 31;
    private const int CodigoFaturamento = 42;
    private const int CodigoRateio = 53;
    private const int CodigoContrato = 64;
    private const int CodigoMedicao = 75;
    private const int CodigoParcela = 86;
    private const int SequenciaParcela = 2;
    private const int CodigoLinhaContrato = 97;
    private const int CodigoLinhaMedicao = 108;
    private const int CodigoUtilizacao = 119;
    private const int CodigoPedido = 130;
    private const int CodigoNota = 141;

    #endregion Constantes

    #region Campos

    /// <summary>
    /// Assigned in SetUp before each test, so the null-forgiving initializer is never observed by a
    /// test body.
    /// </summary>
    private Mock<IBillingLineRepository> _repository = null!;
    private BillingLineService _sut = null!;

    #endregion Campos

    #region Metodos publicos - TestFixtureSetup

    /// <summary>
    /// Prepara o contexto de teste.
    /// </summary>
    [SetUp]
    public void SetUp() {
        // Strict behavior makes any repository call without a matching Setup throw, so each test
        // fails if the service calls a repository member other than the one it set up.
        this._repository = new Mock<IBillingLineRepository>(MockBehavior.Strict);
        // A new service and mock per test keep the Times.Once counts from adding up across test
        // cases.
        this._sut = new BillingLineService(this._repository.Object);
    }

    #endregion Metodos publicos - TestFixtureSetup

    #region Metodos publicos - Teste de Unidade

    /// <summary>
    /// BillingLine_DeveRetornarRespostaDoRepositorio_QuandoLinhaExistirOuEstiverAusente.
    /// </summary>
    /// <param name="ehAusente">Cenario sem item persistido.</param>
    [TestCase(false)]
    [TestCase(true)]
    public void Get_DeveRetornarRespostaDoRepositorio_QuandoLinhaExistirOuEstiverAusente(bool ehAusente) {
        BillingLineService sut = this._sut;
        // When ehAusente is true the repository returns null, which covers the service's behavior
        // when no line is stored.
        BillingLine? linha = ehAusente
            ? null
            : new BillingLine {
                Id = CodigoLinha,
                BillingId = CodigoFaturamento,
                DocEntry = CodigoNota,
                ObjType = (int)SAPbobsCOM.BoObjectTypes.oInvoices,
                NewValueAfterRate = ValorAposReajuste,
            };

        // The service must ask for the same id it was given; a Setup keyed on CodigoLinha does not
        // match another id, and the strict mock then throws.
        _ = this._repository.Setup(repository => repository.Get(CodigoLinha)).Returns(linha);

        BillingLine? result = sut.Get(CodigoLinha);

        // Is.SameAs checks reference identity, so the service must return the repository's object
        // itself, not a copy; in the null case both sides are null and the assert passes.
        Assert.That(result, Is.SameAs(linha));
        this._repository.Verify(repository => repository.Get(CodigoLinha), Times.Once);

        // Property checks run only when a line exists, because result is null in the absent case.
        if (!ehAusente) {
            Assert.That(result!.BillingId, Is.EqualTo(CodigoFaturamento));
            Assert.That(result.DocEntry, Is.EqualTo(CodigoNota));
            Assert.That(result.ObjType, Is.EqualTo((int)SAPbobsCOM.BoObjectTypes.oInvoices));
            Assert.That(result.NewValueAfterRate, Is.EqualTo(ValorAposReajuste));
        }
    }

    /// <summary>
    /// BillingLine_DeveRetornarListaDoRepositorio_QuandoConsultarFaturamento.
    /// </summary>
    /// <param name="ehListaVazia">Cenario sem itens persistidos.</param>
    [TestCase(false)]
    [TestCase(true)]
    public void GetByBillingId_DeveRetornarListaDoRepositorio_QuandoConsultarFaturamento(bool ehListaVazia) {
        BillingLineService sut = this._sut;
        // The empty list covers a billing with no lines; SameAs below requires that list instance
        // itself to come back, not a new empty list.
        List<BillingLine> linhas = ehListaVazia
            ? []
            : [new BillingLine()];

        _ = this._repository
            .Setup(repository => repository.GetByBillingId(CodigoFaturamento))
            .Returns(linhas);

        List<BillingLine> result = sut.GetByBillingId(CodigoFaturamento);

        Assert.That(result, Is.SameAs(linhas));
        this._repository.Verify(repository => repository.GetByBillingId(CodigoFaturamento), Times.Once);
    }

    /// <summary>
    /// BillingLine_DevePersistirMesmaLinha_QuandoReceberLinhaValida.
    /// </summary>
    [Test]
    public void Add_DevePersistirMesmaLinha_QuandoReceberLinhaValida() {
        BillingLineService sut = this._sut;
        BillingLine linha = new() {
            Id = CodigoLinha,
        };

        // Add returns void, so no Returns is needed; the Setup only allows the strict mock to
        // accept the call with this exact instance.
        _ = this._repository.Setup(repository => repository.Add(linha));

        sut.Add(linha);
        // The mocked Add does nothing, so the Id can only change if the service itself reassigns
        // it; the assert confirms it is left as CodigoLinha.
        int result = linha.Id;

        Assert.That(result, Is.EqualTo(CodigoLinha));
        this._repository.Verify(repository => repository.Add(linha), Times.Once);
    }

    /// <summary>
    /// BillingLine_DeveAtualizarMesmaLinha_QuandoReceberLinhaValida.
    /// </summary>
    [Test]
    public void Update_DeveAtualizarMesmaLinha_QuandoReceberLinhaValida() {
        BillingLineService sut = this._sut;
        BillingLine linha = new() {
            Id = CodigoLinha,
        };

        // As with Add, this only allows the void Update call with this instance on the strict
        // mock.
        _ = this._repository.Setup(repository => repository.Update(linha));

        sut.Update(linha);
        int result = linha.Id;

        Assert.That(result, Is.EqualTo(CodigoLinha));
        this._repository.Verify(repository => repository.Update(linha), Times.Once);
    }

    /// <summary>
    /// BillingLine_DeveMapearRateio_QuandoReceberDadosCompletos.
    /// </summary>
    /// <param name="deveAplicarGrossUp">Indica se a nota deve considerar gross up.</param>
    [TestCase(false)]
    [TestCase(true)]
    public void CreateBillingLineByMeasurementApportionment_DeveMapearRateio_QuandoReceberDadosCompletos(bool deveAplicarGrossUp) {
        BillingLineService sut = this._sut;
        // Every source property gets a distinct value, so a mix-up between two fields shows up as
        // a failed assert.
        MeasurementApportionment rateio = new() {
            Id = CodigoRateio,
            ContractId = CodigoContrato,
            MeasurementId = CodigoMedicao,
            InstallmentId = CodigoParcela,
            InstallmentSequence = SequenciaParcela,
            ContractLineId = CodigoLinhaContrato,
            MeasurementLineId = CodigoLinhaMedicao,
            DueDate = Vencimento,
            BillingTypeEnum = ContractOne.Domain.Contracts.ContractLines.BillingTypeEnum.Recurrence,
            ItemCode = "SERVICO",
            ItemName = "Serviço mensal",
            Quantity = Quantidade,
            PriceUnit = PrecoUnitario,
            DocTotal = TotalDocumento,
            UsageId = CodigoUtilizacao,
            SalesOrderDocEntry = CodigoPedido,
            DiscPercent = PercentualDesconto,
            DiscTotal = ValorDesconto,
            PrjCode = "PROJETO",
            WhsCode = "DEPOSITO",
            GrossUpPercent = PercentualGrossUp,
            GrossUpValue = ValorGrossUp,
            UseGrossUp = deveAplicarGrossUp,
        };

        BillingLine result = sut.CreateBillingLineByMeasurementApportionment(rateio);

        // The multiple-assert scope collects every failing field in one run, instead of stopping
        // at the first mismatch.
        using (Assert.EnterMultipleScope()) {
            Assert.That(result.ContractId, Is.EqualTo(rateio.ContractId));
            Assert.That(result.MeasurementId, Is.EqualTo(rateio.MeasurementId));
            Assert.That(result.MeasurementApportionmentId, Is.EqualTo(rateio.Id));
            Assert.That(result.InstallmentId, Is.EqualTo(rateio.InstallmentId));
            Assert.That(result.InstallmentSequence, Is.EqualTo(rateio.InstallmentSequence));
            Assert.That(result.ContractLineId, Is.EqualTo(rateio.ContractLineId));
            Assert.That(result.MeasurementLineId, Is.EqualTo(rateio.MeasurementLineId));
            Assert.That(result.DueDate, Is.EqualTo(Vencimento));
            Assert.That(result.BillingTypeEnum, Is.EqualTo(rateio.BillingTypeEnum));
            Assert.That(result.ItemCode, Is.EqualTo(rateio.ItemCode));
            Assert.That(result.ItemName, Is.EqualTo(rateio.ItemName));
            Assert.That(result.Quantity, Is.EqualTo(Quantidade));
            Assert.That(result.PriceUnit, Is.EqualTo(PrecoUnitario));
            Assert.That(result.DocTotal, Is.EqualTo(TotalDocumento));
            Assert.That(result.UsageId, Is.EqualTo(rateio.UsageId));
            Assert.That(result.SalesOrderDocEntry, Is.EqualTo(rateio.SalesOrderDocEntry));
            // The source property is DiscPercent but the billing line exposes it as DiscPrcnt.
            Assert.That(result.DiscPrcnt, Is.EqualTo(PercentualDesconto));
            Assert.That(result.DiscTotal, Is.EqualTo(ValorDesconto));
            Assert.That(result.PrjCode, Is.EqualTo(rateio.PrjCode));
            Assert.That(result.WhsCode, Is.EqualTo(rateio.WhsCode));
            Assert.That(result.GrossUpPercent, Is.EqualTo(PercentualGrossUp));
            Assert.That(result.GrossUpValue, Is.EqualTo(ValorGrossUp));
            Assert.That(result.UseGrossUp, Is.EqualTo(deveAplicarGrossUp));
            // SameAs confirms the new line keeps a reference to the original apportionment, not a
            // copy.
            Assert.That(result.MeasurementApportionment, Is.SameAs(rateio));
        }

        // Creating a line from an apportionment must not touch the repository; any call would also
        // have thrown under the strict mock.
        this._repository.VerifyNoOtherCalls();
    }

    #endregion Metodos publicos - Teste de Unidade

    #region Constantes de Teste

    /// <summary>
    /// The values fit together: 4 × 25 = 100 for the total, 10% of 100 = 10 for the discount and 5%
    /// of 100 = 5 for the gross up. The asserts compare against these same constants, so the tests
    /// only check that the values are passed through.
    /// </summary>
    private static readonly decimal Quantidade = 4M;
    private static readonly decimal PrecoUnitario = 25M;
    private static readonly decimal TotalDocumento = 100M;
    private static readonly decimal PercentualDesconto = 10M;
    private static readonly decimal ValorDesconto = 10M;
    private static readonly decimal PercentualGrossUp = 5M;
    private static readonly decimal ValorGrossUp = 5M;
    private static readonly decimal ValorAposReajuste = 105M;
    private static readonly DateTime Vencimento = new(2026, 11, 6);

    #endregion Constantes de Teste
}
