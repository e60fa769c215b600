/*
 * Checks that BusinessPartner keeps each value written to its properties: every listed property is
 * set once on a fresh instance, then read back and compared, with no other behavior exercised.
 */
using ContractOne.Domain.Sbo.BusinessPartners;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Sbo.BusinessPartners
{
    [TestFixture]
    public class BusinessPartnerTests
    {
        [Test]
        public void Propriedades_DeveArmazenarERecuperarValores_QuandoDefinidas()
        {
            // Arrange
            var sut = new BusinessPartner();

            // Act
            sut.CardCode = "C0001";
            sut.CardName = "Cliente Teste";
            sut.CardType = "C";
            // validFor is used with its lowercase spelling exactly as the type declares it.
            sut.validFor = "Y";
            sut.Address = "Rua A";
            sut.ZipCode = "01000-000";
            sut.Phone1 = "1111-1111";
            sut.Phone2 = "2222-2222";
            sut.City = "São Paulo";
            sut.Country = "BR";
            sut.E_Mail = "cliente@teste.com";
            sut.State1 = "SP";
            sut.Block = "Centro";
            sut.Building = "Edifício 1";
            sut.AddrType = "Rua";
            sut.StreetNo = "100";
            sut.CmpPrivate = "C";
            sut.GroupCode = "100";
            sut.Currency = "R$";
            sut.ShipToDef = "ENTREGA";
            sut.PymCode = "BOLETO";
            // GroupNum takes a number, unlike the string properties above, and is read back
            // against the same literal 3.
            sut.GroupNum = 3;

            // Assert
            Assert.That(sut.CardCode, Is.EqualTo("C0001"));
            Assert.That(sut.CardName, Is.EqualTo("Cliente Teste"));
            Assert.That(sut.CardType, Is.EqualTo("C"));
            Assert.That(sut.validFor, Is.EqualTo("Y"));

            // The reads follow the same order as the writes, one assertion per property, so a
            // failing line points at the single property that lost its value.
            Assert.That(sut.Address, Is.EqualTo("Rua A"));
            Assert.That(sut.ZipCode, Is.EqualTo("01000-000"));
            Assert.That(sut.Phone1, Is.EqualTo("1111-1111"));
            Assert.That(sut.Phone2, Is.EqualTo("2222-2222"));
            Assert.That(sut.City, Is.EqualTo("São Paulo"));
            Assert.That(sut.Country, Is.EqualTo("BR"));
            Assert.That(sut.E_Mail, Is.EqualTo("cliente@teste.com"));
            Assert.That(sut.State1, Is.EqualTo("SP"));
            Assert.That(sut.Block, Is.EqualTo("Centro"));
            Assert.That(sut.Building, Is.EqualTo("Edifício 1"));
            Assert.That(sut.AddrType, Is.EqualTo("Rua"));
            Assert.That(sut.StreetNo, Is.EqualTo("100"));
            Assert.That(sut.CmpPrivate, Is.EqualTo("C"));
            Assert.That(sut.GroupCode, Is.EqualTo("100"));
            Assert.That(sut.Currency, Is.EqualTo("R$"));
            Assert.That(sut.ShipToDef, Is.EqualTo("ENTREGA"));
            Assert.That(sut.PymCode, Is.EqualTo("BOLETO"));
            Assert.That(sut.GroupNum, Is.EqualTo(3));
        }
    }
}
