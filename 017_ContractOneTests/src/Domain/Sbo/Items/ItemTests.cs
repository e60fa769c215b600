/*
 * Checks that Item stores and returns each of its properties as assigned, using an object
 * initializer and no other setup. The single-character flags take 'Y' and 'N', and the integer
 * fields take a negative value and two positive values.
 */
using ContractOne.Domain.Sbo.Items;

namespace ContractOne.Tests.Domain.Sbo.Items;

/// <summary>
///     <see cref="Item" />
/// </summary>
[TestFixture]
public class ItemTests
{
    [Test]
    public void
        Propriedades_DeveArmazenarERecuperarValores_QuandoDefinidas()
    {
        // Arrange
        var sut = new Item
        {
            ItemCode   = "ITEM001",
            ItemName   = "Item Teste",
            PrchseItem = 'Y',
            SellItem   = 'N',
            InvntItem  = 'Y',
            TreeType   = 'N',
            UgpEntry   = -1,
            PUoMEntry  = 2,
            SUoMEntry  = 3
        };

        // Assert
        Assert.That(sut.ItemCode, Is.EqualTo("ITEM001"));
        Assert.That(sut.ItemName, Is.EqualTo("Item Teste"));
        Assert.That(sut.PrchseItem, Is.EqualTo('Y'));
        Assert.That(sut.SellItem, Is.EqualTo('N'));
        Assert.That(sut.InvntItem, Is.EqualTo('Y'));
        Assert.That(sut.TreeType, Is.EqualTo('N'));
        Assert.That(sut.UgpEntry, Is.EqualTo(-1));
        Assert.That(sut.PUoMEntry, Is.EqualTo(2));
        Assert.That(sut.SUoMEntry, Is.EqualTo(3));
    }
}
