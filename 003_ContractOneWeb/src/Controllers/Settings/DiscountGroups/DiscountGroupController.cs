/*
 * Manages discount groups under api/discountGroup, with every action requiring an authenticated
 * caller and returning the service's result with status 200. The HTTP verb selects the operation
 * on the shared base route: POST adds, PUT updates, DELETE removes and GET lists. Extra literal
 * routes handle key lookup, saving a list and filtering by description.
 */
using ContractOne.Domain.Settings.DiscountGroups;
using ContractOne.Domain.Services.Settings.DiscountGroups;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using System.Collections.Generic;

namespace ContractOne.Web.Controllers.Settings.DiscountGroups;

[ApiController]
[Route("api/discountGroup")]
public class DiscountGroupController : ControllerBase
{

    private IDiscountGroupService _discountGroupService;

    public DiscountGroupController(IDiscountGroupService discountGroupService)
    {
        _discountGroupService = discountGroupService;
    }

    [Authorize]
    [HttpPost]
    public IActionResult Create(DiscountGroup discountGroup)
    {
        var result = _discountGroupService.Add(discountGroup);
        return Ok(result);
    }

    [Authorize]
    [HttpDelete]
    public IActionResult Remove(DiscountGroup discountGroup)
    {
        // [ApiController] infers [FromBody] for complex parameters whatever the verb, so the group
        // to remove must travel in the DELETE request body.
        var result = _discountGroupService.Remove(discountGroup);
        return Ok(result);
    }

    [Authorize]
    [HttpPut]
    public IActionResult Update(DiscountGroup discountGroup)
    {
        var result = _discountGroupService.Update(discountGroup);
        return Ok(result);
    }

    [Authorize]
    [HttpGet]
    [Route("getByKey/{id}")]
    public IActionResult GetByKey( int id)
    {
        var result = _discountGroupService.GetByKey(id);
        return Ok(result);
    }

    [Authorize]
    [HttpGet]
    public IActionResult GetAll()
    {
        var result = _discountGroupService.GetAll();
        return Ok(result);
    }

    [Authorize]
    [Route("saveFromList")]
    [HttpPost]
    public IActionResult AddFromList(List<DiscountGroup> discountGroups)
    {
        var result = _discountGroupService.SaveFromList(discountGroups);
        return Ok(result);
    }

    [Authorize]
    [HttpGet]
    [Route("getByDescription")]
    public OkObjectResult GetByDescription([FromQuery] string description)
    {
        // The description comes from the query string, as in getByDescription?description=Retail,
        // and is passed to FilterByDescription unchanged; the declared return type is
        // OkObjectResult rather than IActionResult.
        var result = _discountGroupService.FilterByDescription(description);
        return Ok(result);
    }

}
