/*
 * Tests for BillingHist.Validate. A history with a code, a text and a creation date passes, and
 * each missing field raises an ArgumentException. The expected message is a localized header line
 * followed by one localized line per failing field, joined with Environment.NewLine. It is built
 * through LanguageExtension.i18n, so the tests follow whatever translation is active.
 */
using NUnit.Framework;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings.BillingHists;

namespace ContractOne.Tests.Domain.Billings.BillingHists;

[TestFixture]
public class BillingHistTests
{
    private static readonly DateTime DataValida = new (2026, 10, 6);

    private const int CodigoValido = 42;
    /// <summary>
    /// Validate treats a billing code of zero as not provided.
    /// </summary>
    private const int CodigoNaoInformado = 0;
    private const string HistoricoValido = "Faturamento registrado";

    [Test]
    public void Validate_DeveAceitarHistorico_QuandoTodosOsCamposForemValidos()
    {
        BillingHist sut = CriaHistoricoValido();

        TestDelegate validate = sut.Validate;
        Assert.DoesNotThrow(validate);
    }

    [Test]
    public void Validate_DeveInformarCodigoAusente_QuandoCodigoForZero()
    {
        BillingHist sut = CriaHistoricoValido();
        sut.BillingId = CodigoNaoInformado;
        string mensagemEsperada = string.Join(Environment.NewLine,
            LanguageExtension.i18n("Histórico do faturamento:"),
            LanguageExtension.i18n("Código do histórico do faturamento não informado.")
        );

        ArgumentException result = Assert.Throws<ArgumentException>(sut.Validate);

        Assert.That(result.Message, Is.EqualTo(mensagemEsperada), "Is.EqualTo(mensagemEsperada)");
    }

    /// <summary>
    /// Null, empty, a single space and mixed whitespace characters are all rejected as a missing
    /// history text.
    /// </summary>
    [TestCase(null)]
    [TestCase("")]
    [TestCase(" ")]
    [TestCase("\t\r\n")]
    public void Validate_DeveInformarHistoricoAusente_QuandoTextoForVazioOuBranco(string? historico)
    {
        BillingHist sut = CriaHistoricoValido();
        sut.Hist = historico;
        string mensagemEsperada = string.Join(Environment.NewLine,
            LanguageExtension.i18n("Histórico do faturamento:"),
            LanguageExtension.i18n("Histórico não informado.")
        );

        ArgumentException result = Assert.Throws<ArgumentException>(sut.Validate);

        Assert.That(result.Message, Is.EqualTo(mensagemEsperada), "Is.EqualTo(mensagemEsperada)");
    }

    [Test]
    public void Validate_DeveInformarDataAusente_QuandoDataForMinima()
    {
        BillingHist sut = CriaHistoricoValido();
        // DateTime.MinValue counts as no date, and it is also the default value of a DateTime.
        sut.CreatedAt = DateTime.MinValue;
        string mensagemEsperada = string.Join(Environment.NewLine,
            LanguageExtension.i18n("Histórico do faturamento:"),
            LanguageExtension.i18n("Data de adição não informada.")
        );

        ArgumentException result = Assert.Throws<ArgumentException>(sut.Validate);

        Assert.That(result.Message, Is.EqualTo(mensagemEsperada), "Is.EqualTo(mensagemEsperada)");
    }

    [Test]
    public void Validate_DeveAgruparErrosNaOrdemDosCampos_QuandoTodosOsCamposForemInvalidos()
    {
        // A default-constructed instance fails all three checks at once. This shows the errors are
        // collected rather than stopping at the first one.
        BillingHist sut = new ();
        // After the header, the lines follow the order of the field checks: code, then text, then
        // date.
        string mensagemEsperada = string.Join(Environment.NewLine,
            LanguageExtension.i18n("Histórico do faturamento:"),
            LanguageExtension.i18n("Código do histórico do faturamento não informado."),
            LanguageExtension.i18n("Histórico não informado."),
            LanguageExtension.i18n("Data de adição não informada.")
        );

        ArgumentException result = Assert.Throws<ArgumentException>(sut.Validate);

        Assert.That(result.Message, Is.EqualTo(mensagemEsperada), "Is.EqualTo(mensagemEsperada)");
    }

    /// <summary>
    /// Sets only the three fields that Validate inspects; the first test proves nothing else is
    /// needed to pass.
    /// </summary>
    private static BillingHist CriaHistoricoValido() =>
        new ()
        {
            BillingId = CodigoValido,
            Hist = HistoricoValido,
            CreatedAt = DataValida
        };
}
