/*
 * Checks ItemToBillDTO's stored properties and its IsManual result. IsManual depends only on
 * UgpEntry. The tests try the constant for minus one, then zero and a positive value, and expect
 * true only for the first. The ContractOne.Domain import brings in Consts.
 */
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain;

namespace ContractOne.Tests.Domain.Sbo.Items;

/// <summary>
///     <see cref="ItemToBillDTO" />
/// </summary>
[TestFixture]
public class ItemToBillDTOTests
{
    [Test]
    public void
        Propriedades_DeveArmazenarERecuperarValoresComSucesso_QuandoDefinidos()
    {
        // Arrange
        var sut = new ItemToBillDTO
        {
            ItemCode = "ITEM_CODE_01",
            ItemName = "Item Nome 01",
            UgpEntry = 12
        };

        // Assert
        Assert.That(sut.ItemCode, Is.EqualTo("ITEM_CODE_01"));
        Assert.That(sut.ItemName, Is.EqualTo("Item Nome 01"));
        // UgpEntry here is an ordinary positive value, so this test does not involve the IsManual
        // rule.
        Assert.That(sut.UgpEntry, Is.EqualTo(12));
    }

    /// <summary>
    /// An item counts as manual only when UgpEntry equals Consts.INT_MINUS_ONE.
    /// </summary>
    [Test]
    public void IsManual_DeveRetornarTrue_QuandoUgpEntryForMenosUm()
    {
        // Arrange
        var dto = new ItemToBillDTO
        {
            UgpEntry = Consts.INT_MINUS_ONE
        };

        // Act
        var result = dto.IsManual();

        // Assert
        Assert.That(result, Is.True);
    }

    /// <summary>
    /// Zero is the default int value, so this case shows that a DTO whose UgpEntry was never set is
    /// not treated as manual.
    /// </summary>
    [Test]
    public void
        IsManual_DeveRetornarFalse_QuandoUgpEntryForDiferenteDeMenosUm()
    {
        // Arrange
        var dtoZero = new ItemToBillDTO { UgpEntry = 0 };
        // A positive entry such as 100 is expected to be non-manual as well.
        var dtoPositive = new ItemToBillDTO { UgpEntry = 100 };

        // Act
        var resultZero   = dtoZero.IsManual();
        var resultPositive = dtoPositive.IsManual();

        // Assert
        Assert.That(resultZero, Is.False);
        Assert.That(resultPositive, Is.False);
    }
}
