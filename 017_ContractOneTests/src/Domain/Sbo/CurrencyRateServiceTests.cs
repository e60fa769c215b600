/*
 * Checks CurrencyRateService against a mocked ICurrencyRateRepository. A rate that is found comes
 * back as the very same object, and a missing one becomes an Exception whose message names the
 * requested currency. Setup rebuilds the mock before every test, so stubs and call counts start
 * empty.
 */
using System;
using ContractOne.Domain.Sbo;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo
{
    [TestFixture]
    public class CurrencyRateServiceTests
    {
        private Mock<ICurrencyRateRepository> _repositoryMock = null!;

        [SetUp]
        public void Setup()
        {
            _repositoryMock = new Mock<ICurrencyRateRepository>();
        }

        private CurrencyRateService CriaSut() => new CurrencyRateService(_repositoryMock.Object);

        [Test]
        public void GetCurrencyRate_DeveRetornarCambio_QuandoMoedaForEncontrada()
        {
            var cambio = new CurrencyRate { Currency = "USD", Rate = 5.25m, RateDate = new DateTime(2026, 10, 2) };

            _repositoryMock.Setup(r => r.GetCurrencyRate("USD")).Returns(cambio);

            var sut = CriaSut();

            var result = sut.GetCurrencyRate("USD");

            Assert.That(result, Is.SameAs(cambio));
            _repositoryMock.Verify(r => r.GetCurrencyRate("USD"), Times.Once);
        }

        [TestCase("EUR")]
        [TestCase("")]
        [TestCase(null)]
        public void GetCurrencyRate_DeveLancarExcecaoComAMoeda_QuandoMoedaNaoForEncontrada(string moeda)
        {
            // It.IsAny matches every argument, null and the empty string included, so all three
            // cases get null back from the repository.
            _repositoryMock.Setup(r => r.GetCurrencyRate(It.IsAny<string>())).Returns((CurrencyRate?)null);

            var sut = CriaSut();

            // Assert.Throws demands the exact type Exception, not a subclass, so throwing a
            // derived exception type fails this test.
            var result = Assert.Throws<Exception>(() => sut.GetCurrencyRate(moeda))!;

            // With a null or empty currency the interpolation inserts nothing, so the expected
            // message ends right after "moeda ".
            Assert.That(result.Message, Is.EqualTo($"Não encontrato câmbio para a moeda {moeda}"));
            // The repository must receive the currency exactly as given, null and empty included,
            // with no defaulting or trimming beforehand.
            _repositoryMock.Verify(r => r.GetCurrencyRate(moeda), Times.Once);
        }
    }
}
