/*
 * Round-trip test for BusinessPlaceDto: it sets the numeric BPLId and the BPLName string on a new
 * instance and reads both back unchanged.
 */
using ContractOne.Domain.Sbo.BusinessPlaces;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.BusinessPlaces
{
    [TestFixture]
    public class BusinessPlaceDtoTests
    {
        [Test]
        public void Propriedades_DeveArmazenarERecuperarValores_QuandoDefinidas()
        {
            // Arrange
            var sut = new BusinessPlaceDto();

            // Act
            sut.BPLId = 2;
            sut.BPLName = "Filial SP";

            // Assert
            Assert.That(sut.BPLId, Is.EqualTo(2));

            Assert.That(sut.BPLName, Is.EqualTo("Filial SP"));
        }
    }
}
