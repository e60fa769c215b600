using System;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings.InstallmentHists;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.InstallmentHists
{
    /// <summary>
    /// Valida a entidade de histórico de parcelas.
    /// </summary>
    [TestFixture]
    public class InstallmentHistTests
    {
        private const int CodigoValido = 42;
        /// <summary>
        /// Zero is what the validator treats as an installment code that was not given.
        /// </summary>
        private const int CodigoNaoInformado = 0;
        private const string HistoricoValido = "Faturamento registrado";

        /// <summary>
        /// Any date other than DateTime.MinValue counts as given; this one is only a fixed,
        /// readable value.
        /// </summary>
        private static readonly DateTime DataValida = new(2026, 10, 6);

        /// <summary>
        /// Garante que um histórico válido não gera exceção.
        /// </summary>
        [Test]
        public void Validate_DeveAceitarHistorico_QuandoTodosOsCamposForemValidos()
        {
            var sut = CriaHistoricoValido();

            TestDelegate result = sut.Validate;

            Assert.DoesNotThrow(result);
        }

        /// <summary>
        /// Garante que o validador informa o código ausente.
        /// </summary>
        [Test]
        public void Validate_DeveInformarCodigoAusente_QuandoCodigoForZero()
        {
            var sut = CriaHistoricoValido();
            sut.InstallmentId = CodigoNaoInformado;

            // The message is a localized header followed by one line per error, joined with
            // Environment.NewLine, so the expected text matches on any platform.
            var mensagemEsperada = string.Join(
                Environment.NewLine,
                "Histórico da parcela:".i18n(),
                "Código da parcela não informado.".i18n());

            // Validation reports errors as ArgumentException, not a domain-specific type.
            var result = Assert.Throws<ArgumentException>(() => sut.Validate());

            Assert.That(result.Message, Is.EqualTo(mensagemEsperada));
        }

        /// <summary>
        /// Garante que o validador informa o histórico ausente.
        /// </summary>
        /// <param name="historico">Texto de histórico a ser validado.</param>
        [TestCase(null)]
        [TestCase("")]
        [TestCase(" ")]
        [TestCase("\t\r\n")]
        public void Validate_DeveInformarHistoricoAusente_QuandoTextoForVazioOuBranco(string? historico)
        {
            var sut = CriaHistoricoValido();
            sut.Hist = historico;

            var mensagemEsperada = string.Join(
                Environment.NewLine,
                "Histórico da parcela:".i18n(),
                "Histórico não informado.".i18n());

            var result = Assert.Throws<ArgumentException>(() => sut.Validate());

            Assert.That(result.Message, Is.EqualTo(mensagemEsperada));
        }

        /// <summary>
        /// Garante que o validador informa a data ausente.
        /// </summary>
        [Test]
        public void Validate_DeveInformarDataAusente_QuandoDataForMinima()
        {
            var sut = CriaHistoricoValido();
            // DateTime.MinValue is the default for an unset date, so it is read as no date given.
            sut.CreatedAt = DateTime.MinValue;

            var mensagemEsperada = string.Join(
                Environment.NewLine,
                "Histórico da parcela:".i18n(),
                "Data de adição não informada.".i18n());

            var result = Assert.Throws<ArgumentException>(() => sut.Validate());

            Assert.That(result.Message, Is.EqualTo(mensagemEsperada));
        }

        /// <summary>
        /// Garante que o validador agrupa múltiplos erros na ordem definida.
        /// </summary>
        [Test]
        public void Validate_DeveAgruparErrosNaOrdemDosCampos_QuandoTodosOsCamposForemInvalidos()
        {
            // A default-constructed entry has all three fields unset and so triggers every rule at
            // once.
            var sut = new InstallmentHist();

            // All errors come in one exception, ordered code, text, date, under a single header;
            // changing the check order in Validate breaks this test.
            var mensagemEsperada = string.Join(
                Environment.NewLine,
                "Histórico da parcela:".i18n(),
                "Código da parcela não informado.".i18n(),
                "Histórico não informado.".i18n(),
                "Data de adição não informada.".i18n());

            var result = Assert.Throws<ArgumentException>(() => sut.Validate());

            Assert.That(result.Message, Is.EqualTo(mensagemEsperada));
        }

        /// <summary>
        /// Monta um histórico com valores mínimos para validação.
        /// </summary>
        /// <returns>Instância válida de histórico de parcela.</returns>
        private static InstallmentHist CriaHistoricoValido()
        {
            return new InstallmentHist
            {
                InstallmentId = CodigoValido,
                Hist = HistoricoValido,
                CreatedAt = DataValida
            };
        }
    }
}
