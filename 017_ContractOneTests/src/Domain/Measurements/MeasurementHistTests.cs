/*
 * NUnit tests for MeasurementHist.Validate. Each test sets MeasurementId, Hist and DateAdd through
 * an object initializer, calls Validate, and then checks either that nothing is thrown or that an
 * ArgumentException carries a given message. Valid data is an id of 1, non-empty text and the
 * current time. The invalid cases are an id of 0, empty or null text, and DateTime.MinValue. The
 * last test expects all three messages in one exception, so Validate must collect every failure
 * before it throws.
 */
using ContractOne.Domain.Measurements.MeasurementHists;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Tests.Domain.Measurements
{
    [TestFixture]
    public class MeasurementHistTests
    {
        [Test]
        public void Validate_ComDadosValidos_NaoDeveGerarExcecao()
        {
            var sut = new MeasurementHist
            {
                MeasurementId = 1,
                Hist = "Medição aprovada",
                DateAdd = DateTime.Now
            };

            Assert.DoesNotThrow(() => sut.Validate());
        }

        [Test]
        public void Validate_ComMeasurementIdZero_DeveGerarExcecao()
        {
            var sut = new MeasurementHist
            {
                MeasurementId = 0,
                Hist = "Medição aprovada",
                DateAdd = DateTime.Now
            };

            var ex = Assert.Throws<ArgumentException>(() => sut.Validate());
            // Does.Contain checks for a substring, so the message may also hold other text. The
            // expected literal goes through i18n, so the test compares the localized form.
            Assert.That(ex.Message, Does.Contain("Número da medição não informado.".i18n()));
        }

        [Test]
        public void Validate_ComHistVazio_DeveGerarExcecao()
        {
            var sut = new MeasurementHist
            {
                MeasurementId = 1,
                Hist = string.Empty,
                DateAdd = DateTime.Now
            };

            var ex = Assert.Throws<ArgumentException>(() => sut.Validate());
            Assert.That(ex.Message, Does.Contain("Histórico não informado.".i18n()));
        }

        [Test]
        public void Validate_ComHistNulo_DeveGerarExcecao()
        {
            var sut = new MeasurementHist
            {
                MeasurementId = 1,
                Hist = null,
                DateAdd = DateTime.Now
            };

            // Null must give the same message as the empty string in the test above.
            var ex = Assert.Throws<ArgumentException>(() => sut.Validate());
            Assert.That(ex.Message, Does.Contain("Histórico não informado.".i18n()));
        }

        [Test]
        public void Validate_ComDateAddMinValue_DeveGerarExcecao()
        {
            // DateTime.MinValue, the default value of an unset DateTime, counts as a date that was
            // not given.
            var sut = new MeasurementHist
            {
                MeasurementId = 1,
                Hist = "Medição aprovada",
                DateAdd = DateTime.MinValue
            };

            var ex = Assert.Throws<ArgumentException>(() => sut.Validate());
            Assert.That(ex.Message, Does.Contain("Data de adição não informada.".i18n()));
        }

        [Test]
        public void Validate_ComTodosOsCamposInvalidos_DeveGerarExcecaoComTodasAsMensagens()
        {
            var sut = new MeasurementHist
            {
                MeasurementId = 0,
                Hist = string.Empty,
                DateAdd = DateTime.MinValue
            };

            var ex = Assert.Throws<ArgumentException>(() => sut.Validate());
            Assert.That(ex.Message, Does.Contain("Número da medição não informado.".i18n()));
            Assert.That(ex.Message, Does.Contain("Histórico não informado.".i18n()));
            Assert.That(ex.Message, Does.Contain("Data de adição não informada.".i18n()));
        }
    }
}
