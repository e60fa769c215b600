/*
 * Exposes authenticated item lookups under api/item, backed by the injected item repository. List
 * results are wrapped in a Product model before they are returned: all items, active purchase
 * items, or the items of one branch. A lookup by item code is wrapped in an ItemView, and a name
 * search returns the repository's result as it is.
 */
using ContractOne.Domain.BusinessOne.Items;
using ContractOne.Web.Models;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.Items;

[ApiController]
[Route("api/item")]
public class ItemController : ControllerBase
{
    private readonly IItemRepository _itemRepository;

    public ItemController(IItemRepository itemRepository)
    {
        _itemRepository = itemRepository;
    }

    [Authorize]
    [HttpGet]
    public IActionResult GetAll()
    {
       List<Item> items = _itemRepository.GetAll();
       Product product = new Product(items);
       return  Ok(product);
       
    }
    
    
    [Authorize]
    [HttpGet("activeItem")]
    public IActionResult GetItemProjects()
    {
       List<Item> items = _itemRepository.GetActivePurchaseItem();
       Product product = new Product(items);
       return  Ok(product);
       
    }

    /// <summary>
    /// The branch result is converted with ToList because the Product constructor is given a List
    /// of items.
    /// </summary>
    [Authorize]
    [HttpGet]
    [Route("GetItemByBranch/{bplId}")]
    public IActionResult GetByBranch(int bplId)
    {
        var itemsByBranch = _itemRepository.GetByBranchId(bplId);
        Product product = new Product(itemsByBranch.ToList());
        return Ok(product);
    }
    
    /// <summary>
    /// The literal activeItem route wins over this {itemcode} parameter route, so that word is
    /// never looked up as an item code.
    /// </summary>
    [HttpGet]
    [Authorize]
    [Route("{itemcode}")]
    public IActionResult GetByItemCode(string itemcode)
    {
        var itemsByCode = _itemRepository.GetByItemCode(itemcode);
        ItemView itemView = new ItemView(itemsByCode);
        return Ok(itemView);
    }
    
    [HttpGet]
    [Authorize]
    [Route("items/{itemname}")]
    public IActionResult GetByItemName(string itemname)
    {
        var itemsByName = _itemRepository.GetByItemName(itemname);
        return Ok(itemsByName);
    }
}
