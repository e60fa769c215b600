/*
 * Sets every property of AdministrationSbo through an object initializer and reads each one back,
 * so a getter or setter that drops or alters a value fails here.
 */
using ContractOne.Domain.Sbo;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo
{
    [TestFixture]
    public class AdministrationSboTests
    {
        [Test]
        public void Propriedades_DeveArmazenarERecuperarValores_QuandoDefinidas()
        {
            var sut = new AdministrationSbo
            {
                Code = 1,
                Country = "BR",
                MltpBrnchs = "Y",
                PercentDec = 4,
                SumDec = 2,
                SysCurrncy = "R$"
            };

            Assert.That(sut.Code, Is.EqualTo(1));
            Assert.That(sut.Country, Is.EqualTo("BR"));
            Assert.That(sut.MltpBrnchs, Is.EqualTo("Y"));
            // The expected values are cast to short to match the type these two properties are
            // compared as.
            Assert.That(sut.PercentDec, Is.EqualTo((short)4));
            Assert.That(sut.SumDec, Is.EqualTo((short)2));
            Assert.That(sut.SysCurrncy, Is.EqualTo("R$"));
        }
    }
}
