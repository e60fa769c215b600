/*
 * Tests the apportionment history entity: plain property round-trips, and Validate, which throws
 * ArgumentException listing every missing required field. The expected message is a localized
 * header followed by one localized line per error, joined by Environment.NewLine. Each failing
 * case starts from a valid entity and breaks one field. The last test builds an empty entity to
 * fix the order in which Validate reports errors.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists
{
    [TestFixture]
    public class MeasurementApportionmentHistTests
    {
        /// <summary>
        /// Sets only the three fields Validate checks. Every failing test changes exactly one of
        /// them, so its message holds a single error line.
        /// </summary>
        private static MeasurementApportionmentHist CriaHistoricoValido()
        {
            return new MeasurementApportionmentHist
            {
                MeasurementApportionmentId = 1,
                Hist = "Pedido de venda gerado.",
                CreatedAt = new DateTime(2026, 10, 6)
            };
        }

        /// <summary>
        /// Builds the text Validate is expected to throw, so each test states only its error lines.
        /// </summary>
        private static string MontaMensagemEsperada(params string[] erros)
        {
            var pulaLinha = Environment.NewLine;
            // For errors A and B this gives header, NewLine, A, NewLine, B. With one error there
            // is one NewLine and no trailing one, so Validate's joining must match exactly.
            return "Histórico do rateio da medição:".i18n() + pulaLinha + string.Join(pulaLinha, erros);
        }

        [Test]
        public void Propriedades_DevemManterValoresAtribuidos_QuandoTodasForemPreenchidas()
        {
            // A time of day is included so the check shows CreatedAt keeps the full value, not
            // only the date.
            var criadoEm = new DateTime(2026, 10, 6, 8, 30, 0);

            var result = new MeasurementApportionmentHist
            {
                Id = 1,
                MeasurementApportionmentId = 2,
                CreatedAt = criadoEm,
                DocEntry = 3,
                Hist = "Histórico",
                PayloadName = "payload",
                PayloadPath = @"C:\payloads",
                PayloadExtension = ".json"
            };

            // Assert.Multiple reports every mismatched property in one run instead of stopping at
            // the first.
            Assert.Multiple(() =>
            {
                Assert.That(result.Id, Is.EqualTo(1));
                Assert.That(result.MeasurementApportionmentId, Is.EqualTo(2));
                Assert.That(result.CreatedAt, Is.EqualTo(criadoEm));
                Assert.That(result.DocEntry, Is.EqualTo(3));
                Assert.That(result.Hist, Is.EqualTo("Histórico"));
                Assert.That(result.PayloadName, Is.EqualTo("payload"));
                Assert.That(result.PayloadPath, Is.EqualTo(@"C:\payloads"));
                Assert.That(result.PayloadExtension, Is.EqualTo(".json"));
            });
        }

        [Test]
        public void Validate_NaoDeveLancarExcecao_QuandoHistoricoEstiverCompleto()
        {
            var models = CriaHistoricoValido();

            // Validate is passed as a method group, so it takes no arguments and returns nothing.
            Assert.DoesNotThrow(models.Validate);
        }

        [Test]
        public void Validate_DeveLancarArgumentException_QuandoCodigoDoRateioNaoForInformado()
        {
            var models = CriaHistoricoValido();
            // Zero counts as not informed; the expected error line names the history code while
            // this test sets MeasurementApportionmentId.
            models.MeasurementApportionmentId = 0;

            var result = Assert.Throws<ArgumentException>(models.Validate);

            Assert.That(result.Message, Is.EqualTo(
                MontaMensagemEsperada(
                    "Código do histórico do rateio da medição não informado.".i18n())));
        }

        /// <summary>
        /// Null, empty and whitespace-only text are all treated as missing and give the same single
        /// error.
        /// </summary>
        [TestCase(null)]
        [TestCase("")]
        [TestCase("   ")]
        public void Validate_DeveLancarArgumentException_QuandoHistoricoNaoForInformado(string historico)
        {
            var models = CriaHistoricoValido();
            models.Hist = historico;

            var result = Assert.Throws<ArgumentException>(models.Validate);

            Assert.That(result.Message, Is.EqualTo(
                MontaMensagemEsperada("Histórico não informado.".i18n())));
        }

        [Test]
        public void Validate_DeveLancarArgumentException_QuandoDataDeAdicaoNaoForInformada()
        {
            var models = CriaHistoricoValido();
            // DateTime.MinValue, the default of DateTime, counts as no date given.
            models.CreatedAt = DateTime.MinValue;

            var result = Assert.Throws<ArgumentException>(models.Validate);

            Assert.That(result.Message, Is.EqualTo(
                MontaMensagemEsperada("Data de adição não informada.".i18n())));
        }

        [Test]
        public void Validate_DeveListarTodosOsErros_QuandoNenhumCampoObrigatorioForInformado()
        {
            // A default instance has Id 0, null Hist and DateTime.MinValue, so all three checks
            // fail, and the expected order is code, history, date.
            var models = new MeasurementApportionmentHist();

            var result = Assert.Throws<ArgumentException>(models.Validate);

            Assert.That(result.Message, Is.EqualTo(
                MontaMensagemEsperada(
                "Código do histórico do rateio da medição não informado.".i18n(),
                "Histórico não informado.".i18n(),
                "Data de adição não informada.".i18n())));
        }
    }
}
