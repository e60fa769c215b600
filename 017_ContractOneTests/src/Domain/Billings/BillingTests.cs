/*
 * Unit tests for the Billing entity: its starting state, the two status setters, the status checks
 * and the header discount percentage calculation. Each test builds a fresh Billing with an object
 * initializer. The only values shared between tests are the read-only decimals used by the
 * CalcHeaderDiscPerc group.
 */
using ContractOne.Domain.Billings;

namespace ContractOne.Tests.Domain.Billings;

[TestFixture]
public class BillingTests
{
    [Test]
    public void Constructor_DeveInicializarLinhasVazias_QuandoCriarFaturamento()
    {
        // Arrange // Act
        var sut = new Billing();
        var result = sut.Lines;

        // Assert
        Assert.That(result, Is.Not.Null.And.Empty);
        // A new billing is expected to start with a non-null, empty Lines collection and a
        // pre-invoice status of None, so code that walks Lines needs no null check.
        Assert.That(sut.PreInvoiceStatus, Is.EqualTo(PreInvoiceStatusEnum.None));
    }

    #region SetWaitingBilling

    [Test]
    public void SetWaitingBilling_DeveAtualizarStatus_QuandoFaturamentoEstiverProvisionado()
    {
        // Arrange
        var sut = new Billing
        {
            BillingStatusEnum = BillingStatusEnum.PaymentProvisioned
        };

        // Act
        sut.SetWaitingBilling();

        // Assert
        var result = sut.BillingStatusEnum;
        Assert.That(result, Is.EqualTo(BillingStatusEnum.WaitingBilling));
        // The test checks both the enum property and the numeric BillingStatusId, so the setter
        // must keep the two in step; updating only one of them would fail here.
        Assert.That(sut.BillingStatusId, Is.EqualTo((int) BillingStatusEnum.WaitingBilling));
    }

    #endregion

    #region SetPaymentProvisioned

    [Test]
    public void SetPaymentProvisioned_DeveAtualizarStatus_QuandoFaturamentoEstiverAguardando()
    {
        // Arrange
        var sut = new Billing
        {
            BillingStatusEnum = BillingStatusEnum.WaitingBilling
        };

        // Act
        sut.SetPaymentProvisioned();

        // Assert
        var result = sut.BillingStatusEnum;
        Assert.That(result, Is.EqualTo(BillingStatusEnum.PaymentProvisioned));
        Assert.That(sut.BillingStatusId, Is.EqualTo((int) BillingStatusEnum.PaymentProvisioned));
    }

    #endregion

    #region IsStatusPaymentProvisioned

    /// <summary>
    /// These cases set only BillingStatusId, so the check is expected to answer from the numeric
    /// id. Exactly one of the four statuses gives true.
    /// </summary>
    [TestCase(BillingStatusEnum.None, false)]
    [TestCase(BillingStatusEnum.WaitingBilling, false)]
    [TestCase(BillingStatusEnum.PaymentProvisioned, true)]
    [TestCase(BillingStatusEnum.Canceled, false)]
    public void IsStatusPaymentProvisioned_DeveIdentificarProvisionamento_QuandoConsultarStatus(
        BillingStatusEnum status, bool ehProvisionadoEsperado)
    {
        // Arrange
        var sut = new Billing
        {
            BillingStatusId = (int) status
        };

        // Act
        var result = sut.IsStatusPaymentProvisioned();

        // Assert
        Assert.That(result, Is.EqualTo(ehProvisionadoEsperado));
    }

    #endregion

    #region IsStatusCanceled

    /// <summary>
    /// This mirrors the previous group: only Canceled gives true, and the status is again set
    /// through BillingStatusId alone.
    /// </summary>
    [TestCase(BillingStatusEnum.None, false)]
    [TestCase(BillingStatusEnum.WaitingBilling, false)]
    [TestCase(BillingStatusEnum.PaymentProvisioned, false)]
    [TestCase(BillingStatusEnum.Canceled, true)]
    public void IsStatusCanceled_DeveIdentificarCancelamento_QuandoConsultarStatus(
        BillingStatusEnum status, bool ehCanceladoEsperado)
    {
        // Arrange
        var sut = new Billing
        {
            BillingStatusId = (int) status
        };

        // Act
        var result = sut.IsStatusCanceled();

        // Assert
        Assert.That(result, Is.EqualTo(ehCanceladoEsperado));
    }

    #endregion

    #region CalcHeaderDiscPerc

    private static readonly decimal TotalDocumento = 120m;
    private static readonly decimal DescontoLinhas = 20m;
    private static readonly decimal DescontoCabecalho = 10m;
    /// <summary>
    /// The arguments go in as header discount, lines discount and document total: 10 / (120 - 20) =
    /// 0.1, and times 100 that is 10 percent.
    /// </summary>
    private static readonly decimal PercentualEsperado = 10m; // (10d - 0) / (120d - 20d) * 100

    private static readonly decimal TotalParaArredondamento = 3m;
    /// <summary>
    /// The ratio 1 / (3 - 0) rounded to six places is 0.333333, and times 100 that is 33.3333. An
    /// unrounded ratio would carry more digits and fail the exact equality.
    /// </summary>
    private static readonly decimal PercentualArredondado = 33.3333m; // 1d / 3d * 100

    [Test]
    public void CalcHeaderDiscPerc_DeveRetornarZero_QuandoDescontoCabecalhoForZero()
    {
        // Arrange
        var sut = new Billing();

        // Act
        var result = sut.CalcHeaderDiscPerc(0m, TotalDocumento, TotalDocumento);

        // Assert
        Assert.That(result, Is.Zero);
    }

    [Test]
    public void CalcHeaderDiscPerc_DeveDescontarLinhasAntesDoCalculo_QuandoHouverDescontoCabecalho()
    {
        // Arrange
        var sut = new Billing();

        // Act
        var result = sut.CalcHeaderDiscPerc(DescontoCabecalho, DescontoLinhas, TotalDocumento);

        // Assert
        Assert.That(result, Is.EqualTo(PercentualEsperado));
    }

    [Test]
    public void CalcHeaderDiscPerc_DeveArredondarRazaoEmSeisCasas_QuandoDivisaoForPeriodica()
    {
        // Arrange
        var sut = new Billing();

        // Act
        var result = sut.CalcHeaderDiscPerc(1m, 0m, TotalParaArredondamento);

        // Assert
        Assert.That(result, Is.EqualTo(PercentualArredondado));
    }

    [Test]
    public void CalcHeaderDiscPerc_DeveLancarExcecao_QuandoTotalLiquidoForZero()
    {
        // Arrange
        var sut = new Billing();

        // Act
        var result = Assert.Throws<DivideByZeroException>(() =>
            sut.CalcHeaderDiscPerc(DescontoCabecalho, TotalDocumento, TotalDocumento));

        // Assert
        Assert.That(result, Is.Not.Null);
    }

    #endregion
}
