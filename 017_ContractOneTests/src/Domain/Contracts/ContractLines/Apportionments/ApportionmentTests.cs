/*
 * Checks that the Apportionment entity keeps each value set through an object initializer. One
 * instance gets a distinct value for each of its twenty properties, and each value is then read
 * back. Because the values differ from one another, a property wired to the wrong backing field
 * would fail the test.
 */
using ContractOne.Domain.Sbo.BusinessPartners;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.Apportionments;

using Domain = ContractOne.Domain.Contracts.ContractLines.Apportionments;

[TestFixture]
public class ApportionmentTests
{
    /// <summary>
    /// Usa a propriedades devem armazenar os valores atribuidos quando forem definidas.
    /// </summary>
    [Test]
    public void Propriedades_DevemArmazenarOsValoresAtribuidos_QuandoForemDefinidas()
    {
        // arrange
        var dataEfetiva = new DateTime(2026, 1, 10);
        // This date differs from the effective date above, so if EffectiveDate and DateAdd were
        // swapped, the test would catch it.
        var dataInclusao = new DateTime(2026, 1, 15);
        var businessPartner = new BusinessPartnerDto();

        // act
        var sut = new Domain.Apportionment
        {
            Id = 1,
            EffectiveDate = dataEfetiva,
            ContractId = 2,
            LineNum = 3,
            ContractLineId = 4,
            ItemCode = "ITEM001",
            ItemName = "Item de Teste",
            PriceUnit = 10m,
            CardCode = "C001",
            CardName = "Cliente Teste",
            Percentage = 50m,
            Quantity = 5m,
            Value = 100m,
            CompanyId = 6,
            Usages = 7,
            DateAdd = dataInclusao,
            UserName = "usuario.teste",
            WhsCode = "WH01",
            AlternativeItemName = "Item Alternativo",
            BusinessPartnerDto = businessPartner
        };

        // assert
        Assert.Multiple(() =>
        {
            // Assert.Multiple gathers every failed property check into one report instead of
            // stopping at the first mismatch.
            Assert.That(sut.Id, Is.EqualTo(1), "sut.Id");
            Assert.That(sut.EffectiveDate, Is.EqualTo(dataEfetiva), "sut.EffectiveDate");
            Assert.That(sut.ContractId, Is.EqualTo(2), "sut.ContractId");
            Assert.That(sut.LineNum, Is.EqualTo(3), "sut.LineNum");
            Assert.That(sut.ContractLineId, Is.EqualTo(4), "sut.ContractLineId");
            Assert.That(sut.ItemCode, Is.EqualTo("ITEM001"), "sut.ItemCode");
            Assert.That(sut.ItemName, Is.EqualTo("Item de Teste"), "sut.ItemName");
            Assert.That(sut.PriceUnit, Is.EqualTo(10m), "sut.PriceUnit");
            Assert.That(sut.CardCode, Is.EqualTo("C001"), "sut.CardCode");
            Assert.That(sut.CardName, Is.EqualTo("Cliente Teste"), "sut.CardName");
            Assert.That(sut.Percentage, Is.EqualTo(50m), "sut.Percentage");
            Assert.That(sut.Quantity, Is.EqualTo(5m), "sut.Quantity");
            Assert.That(sut.Value, Is.EqualTo(100m), "sut.Value");
            Assert.That(sut.CompanyId, Is.EqualTo(6), "sut.CompanyId");
            Assert.That(sut.Usages, Is.EqualTo(7), "sut.Usages");
            Assert.That(sut.DateAdd, Is.EqualTo(dataInclusao), "sut.DateAdd");
            Assert.That(sut.UserName, Is.EqualTo("usuario.teste"), "sut.UserName");
            Assert.That(sut.WhsCode, Is.EqualTo("WH01"), "sut.WhsCode");
            Assert.That(sut.AlternativeItemName, Is.EqualTo("Item Alternativo"), "sut.AlternativeItemName");
            Assert.That(sut.BusinessPartnerDto, Is.SameAs(businessPartner), "sut.BusinessPartnerDto");
        });
    }
}
