/*
 * Handles adding, removing, updating and looking up contract line items directly through the
 * repository, with [Authorize] placed on each action. Update and Remove answer true once the
 * repository call returns, so a failure shows up only as an exception.
 */
using ContractOne.Domain.Contracts.ContractLines.ContractLineItems;
using ContractOne.Domain.Services.Measurements;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.ContractDocument;

[Route("api/[controller]")]
[ApiController]
public class ContractLineItemController : ControllerBase
{
    private readonly IContractLineItemRepository _contractLineItemRepository;


    public ContractLineItemController(IContractLineItemRepository contractLineItemRepository)
    {
        _contractLineItemRepository = contractLineItemRepository;
    }

    /// <summary>
    /// [ApiController] infers the line item as the JSON body, and the response carries the
    /// repository's Add result.
    /// </summary>
    [Authorize]
    [Route("Add")]
    [HttpPost]
    public IActionResult Add(ContractLineItem contractLineItem) => 
        Ok(_contractLineItemRepository.Add(contractLineItem));
    
    /// <summary>
    /// Removal is a POST that carries the whole item in the body instead of an id in the route.
    /// </summary>
    [Authorize]
    [Route("Remove")]
    [HttpPost]
    public IActionResult Remove(ContractLineItem contractLineItem)
    {
        _contractLineItemRepository.Remove(contractLineItem);
        return Ok(true);
    }

    [Authorize]
    [Route("Update")]
    [HttpPut]
    public IActionResult Update(ContractLineItem contractLineItem)
    {
        _contractLineItemRepository.Update(contractLineItem);
        return Ok(true);
    }

    /// <summary>
    /// Despite the method name, the route value is contractLineId, and that value is what the
    /// repository receives.
    /// </summary>
    [Authorize]
    [Route("GetAllContractLineItemByContractId/{contractLineId}")]
    [HttpGet]
    public OkObjectResult GetAllContractLineItemByContractId(int contractLineId)
    {
        var contractLineItems = _contractLineItemRepository.GetAllContractLineItemByContractId(contractLineId);

        return Ok(contractLineItems);
    }

    [Authorize]
    [Route("GetByKey/{measurementId}")]
    [HttpGet]
    public IActionResult GetByKey(int measurementId)
    {
        var contractLineItem = _contractLineItemRepository.GetByKey(measurementId);

        return Ok(contractLineItem);
    }
}
