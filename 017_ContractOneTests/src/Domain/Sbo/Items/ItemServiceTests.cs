/*
 * Checks that ItemService returns what its repository finds and turns a null lookup into
 * ItemNotFoundException. A Moq stub of IItemRepository is injected through the constructor. SetUp
 * rebuilds the stub and the service before every test, so setups from one test never reach
 * another. Each test first sets up one repository method for one item code and then calls the
 * matching service method. The tests cover both GetItemByItemCode and GetItemToBillDTO.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain.Sbo.Items.Exceptions;
using Moq;

namespace ContractOne.Tests.Domain.Sbo.Items;

/// <summary>
///     <see cref="ItemService" />
/// </summary>
[TestFixture]
public class ItemServiceTests
{
    /// <summary>
    /// Both fields are assigned in SetUp before each test runs. The null-forgiving initializers
    /// only satisfy nullable analysis.
    /// </summary>
    private Mock<IItemRepository> _repositoryMock = null!;
    private ItemService          _sut             = null!;

    [SetUp]
    public void Setup()
    {
        _repositoryMock = new Mock<IItemRepository>();
        // The service receives the stub's Object, so every repository call it makes hits the
        // setups that each test registers.
        _sut            = new ItemService(_repositoryMock.Object);
    }

    #region GetItemByItemCode

    [Test]
    public void
        GetItemByItemCode_DeveRetornarItem_QuandoItemForEncontradoNoRepositorio()
    {
        // Arrange
        var itemCode = "ITEM01";
        var expectedItem = new Item
        {
            ItemCode = itemCode,
            ItemName = "Item de Teste"
        };

        // This setup matches only the argument "ITEM01". A call with any other code would get
        // Moq's default return value instead.
        _repositoryMock
            .Setup(r => r.GetItemByItemCode(itemCode))
            .Returns(expectedItem);

        // Act
        var result = _sut.GetItemByItemCode(itemCode);

        // Assert
        Assert.That(result, Is.Not.Null);
        // The returned item's fields must match what the repository returned, so the service may
        // not replace them.
        Assert.That(result.ItemCode, Is.EqualTo(itemCode));
        Assert.That(result.ItemName,
            Is.EqualTo(expectedItem.ItemName));
    }

    [Test]
    public void
        GetItemByItemCode_DeveLancarItemNotFoundException_QuandoItemNaoForEncontradoNoRepositorio()
    {
        // Arrange
        var itemCode = "ITEM_INEXISTENTE";

        // The cast to Item? chooses the value overload of Returns, because a bare null would be
        // ambiguous with the delegate overload.
        _repositoryMock
            .Setup(r => r.GetItemByItemCode(itemCode))
            .Returns((Item?)null);

        // Act / Assert
        var result =
            Assert.Throws<ItemNotFoundException>(() =>
                _sut.GetItemByItemCode(itemCode));

        // The message must equal the one built from the template and the missing code, so the
        // service has to pass the requested code into the exception.
        Assert.That(result.Message,
            Is.EqualTo("Não encontrado item com código [{0}]".i18n(itemCode)));
    }

    #endregion

    #region GetItemToBillDTO

    [Test]
    public void
        GetItemToBillDTO_DeveRetornarDTO_QuandoItemToBillDTOForEncontradoNoRepositorio()
    {
        // Arrange
        var itemCode = "ITEM02";
        var expectedDto = new ItemToBillDTO
        {
            ItemCode = itemCode,
            ItemName = "Item DTO de Teste",
            UgpEntry = 5
        };

        // The DTO path uses its own repository method. A setup on GetItemByItemCode would not
        // satisfy this call.
        _repositoryMock
            .Setup(r => r.GetItemToBillDTO(itemCode))
            .Returns(expectedDto);

        // Act
        var result = _sut.GetItemToBillDTO(itemCode);

        // Assert
        Assert.That(result, Is.Not.Null);
        Assert.That(result.ItemCode, Is.EqualTo(itemCode));
        Assert.That(result.ItemName,
            Is.EqualTo(expectedDto.ItemName));
        // UgpEntry is compared too, so the service must pass the DTO through without dropping its
        // unit-group value.
        Assert.That(result.UgpEntry, Is.EqualTo(expectedDto.UgpEntry));
    }

    [Test]
    public void
        GetItemToBillDTO_DeveLancarItemNotFoundException_QuandoItemToBillDTONaoForEncontradoNoRepositorio()
    {
        // Arrange
        var itemCode = "ITEM_DTO_INEXISTENTE";

        // A null DTO from the repository must produce the same exception type and the same message
        // as a missing Item.
        _repositoryMock
            .Setup(r => r.GetItemToBillDTO(itemCode))
            .Returns((ItemToBillDTO?)null);

        // Act / Assert
        var result = Assert.Throws<ItemNotFoundException>(() =>
            _sut.GetItemToBillDTO(itemCode));

        Assert.That(result.Message,
            Is.EqualTo("Não encontrado item com código [{0}]".i18n(itemCode)));
    }

    #endregion
}
