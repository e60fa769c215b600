/*
 * Sets every property of CurrencyRate through an object initializer and reads each one back,
 * covering the date, text, decimal, char and integer members. Two different dates are used, so
 * swapping RateDate and UpdateDate would be caught.
 */
using System;
using ContractOne.Domain.Sbo;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo
{
    [TestFixture]
    public class CurrencyRateTests
    {
        [Test]
        public void Propriedades_DeveArmazenarERecuperarValores_QuandoDefinidas()
        {
            var dataCambio = new DateTime(2026, 10, 1);
            var dataAtualizacao = new DateTime(2026, 10, 2);

            var sut = new CurrencyRate
            {
                RateDate = dataCambio,
                Currency = "USD",
                Rate = 5.4321m,
                DataSource = 'M',
                UserSign = 1,
                LogInstanc = 2,
                UpdateDate = dataAtualizacao,
                UserSign2 = 3
            };

            Assert.That(sut.RateDate, Is.EqualTo(dataCambio));
            Assert.That(sut.Currency, Is.EqualTo("USD"));
            // The literal keeps four fractional digits, so any rounding in the property, or a
            // conversion through double, would make this comparison fail.
            Assert.That(sut.Rate, Is.EqualTo(5.4321m));
            Assert.That(sut.DataSource, Is.EqualTo('M'));
            Assert.That(sut.UserSign, Is.EqualTo(1));
            Assert.That(sut.LogInstanc, Is.EqualTo(2));
            Assert.That(sut.UpdateDate, Is.EqualTo(dataAtualizacao));
            Assert.That(sut.UserSign2, Is.EqualTo(3));
        }
    }
}
