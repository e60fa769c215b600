/*
 * Checks that the ItemFilter predicates select records by exact ItemCode for both Item and
 * ItemToBillDTO. Each filter returns an expression tree. The tests compile it into a delegate and
 * call it on a single in-memory object, so the predicate runs without any query provider. One test
 * per type asserts a match and one asserts a mismatch.
 */
using ContractOne.Domain.Sbo.Items;

namespace ContractOne.Tests.Domain.Sbo.Items;

/// <summary>
///     <see cref="ItemFilter" />
/// </summary>
[TestFixture]
public class ItemFilterTests
{
    #region GetItemByItemCode

    [Test]
    public void
        GetItemByItemCode_DeveRetornarTrue_QuandoItemCodeCoincidirComFiltro()
    {
        // Arrange
        var filtroCodigo = "ITEM_A";
        var item         = new Item { ItemCode = "ITEM_A" };
        // The filter code is captured inside the expression when it is built, and the value is
        // read only when the compiled delegate is invoked.
        var expressao    = ItemFilter.GetItemByItemCode(filtroCodigo);
        // Compile turns the expression tree into an ordinary function. This is what lets the
        // predicate run on a plain object here.
        var funcao       = expressao.Compile();

        // Act
        var result = funcao(item);

        // Assert
        Assert.That(result, Is.True);
    }

    [Test]
    public void
        GetItemByItemCode_DeveRetornarFalse_QuandoItemCodeNaoCoincidirComFiltro()
    {
        // Arrange
        var filtroCodigo = "ITEM_A";
        // These codes differ only in their last character, so the filter must compare the whole
        // string to return false.
        var item         = new Item { ItemCode = "ITEM_B" };
        var expressao    = ItemFilter.GetItemByItemCode(filtroCodigo);
        var funcao       = expressao.Compile();

        // Act
        var result = funcao(item);

        // Assert
        Assert.That(result, Is.False);
    }

    #endregion

    #region GetItemToBillDTOByItemCode

    [Test]
    public void
        GetItemToBillDTOByItemCode_DeveRetornarTrue_QuandoItemCodeCoincidirComFiltro()
    {
        // Arrange
        var filtroCodigo = "DTO_A";
        // ItemToBillDTO gets its own filter with its own expression type, so a match on Item says
        // nothing about this predicate.
        var dto          = new ItemToBillDTO { ItemCode = "DTO_A" };
        var expressao    = ItemFilter.GetItemToBillDTOByItemCode(filtroCodigo);
        var funcao       = expressao.Compile();

        // Act
        var result = funcao(dto);

        // Assert
        Assert.That(result, Is.True);
    }

    [Test]
    public void
        GetItemToBillDTOByItemCode_DeveRetornarFalse_QuandoItemCodeNaoCoincidirComFiltro()
    {
        // Arrange
        var filtroCodigo = "DTO_A";
        // A single differing character must be enough to make the DTO predicate reject the record.
        var dto          = new ItemToBillDTO { ItemCode = "DTO_B" };
        var expressao    = ItemFilter.GetItemToBillDTOByItemCode(filtroCodigo);
        var funcao       = expressao.Compile();

        // Act
        var result = funcao(dto);

        // Assert
        Assert.That(result, Is.False);
    }

    #endregion
}
