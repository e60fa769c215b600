/*
 * Serves read and save endpoints for center cost periods under api/centerCostPeriod, each a thin
 * pass-through to the injected period service with no logic of its own. Every action requires an
 * authenticated caller. Lookups work by user code, by numeric key or by center cost code, and
 * saving accepts one model in the request body.
 */
using System.Collections.Generic;
using System.Security.Claims;
using ContractOne.Domain.Security.Settings.CenterCostPeriods;
using ContractOne.Domain.Security.Settings.CenterCostUsers;
using ContractOne.Domain.Services.CenterCostPeriods;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace ContractOne.Web.Controllers.Settings.CenterCostPeriod;


[ApiController]
[Route("api/centerCostPeriod")]
public class CenterCostPeriodController : ControllerBase
{
    private ICenterCostPeriodService _centerCostPeriodService;
    public CenterCostPeriodController(ICenterCostPeriodService centerCostPeriodService)
    {
        _centerCostPeriodService = centerCostPeriodService;
    }

    [HttpGet]
    [Authorize]
    public IActionResult GetAllCenterCostPeriods()
    {
        // The domain type is written fully qualified because, inside this file-scoped namespace,
        // the simple name CenterCostPeriod binds to the enclosing namespace of that name before
        // the using directives are consulted.
        List<ContractOne.Domain.Security.Settings.CenterCostPeriods.CenterCostPeriod> centerCostUsers =_centerCostPeriodService.GetAllCenterCostPeriodInnerOcr();
        
        return Ok(centerCostUsers);
    }

    [HttpGet]
    [Route("byUserCode/{userCode}")]
    [Authorize]
    public IActionResult GetAllByUserCode(string userCode)
    {
        List<ContractOne.Domain.Security.Settings.CenterCostPeriods.CenterCostPeriod> centerCostUsers =_centerCostPeriodService.GetAllByUserCode(userCode);
        
        return Ok(centerCostUsers);
    }
    
    /// <summary>
    /// The int constraint gives this route precedence over the unconstrained {centerCostCode}
    /// route, so GET api/centerCostPeriod/12 lands here while api/centerCostPeriod/A12 goes to
    /// GetAllCenterCostUserByCenterCostCode.
    /// </summary>
    [HttpGet]
    [Route("{id:int}")]
    [Authorize]
    public IActionResult GetByKey(int id)
    {
        ContractOne.Domain.Security.Settings.CenterCostPeriods.CenterCostPeriod centerCostUsers = _centerCostPeriodService.GetByKey(id);
        
        return Ok(centerCostUsers);
    }
    
    [HttpGet]
    [Route("{centerCostCode}")]
    [Authorize]
    public IActionResult GetAllCenterCostUserByCenterCostCode(string centerCostCode)
    {
        List<ContractOne.Domain.Security.Settings.CenterCostPeriods.CenterCostPeriod> centerCostUsers =_centerCostPeriodService.GetAllByCenterCostCode(centerCostCode);
        
        return Ok(centerCostUsers);
    }

    [HttpPost]
    [Route("saveFromList")]
    [Authorize]
    public IActionResult SaveFromList(CenterCostPeriodModel centerCostUserModel)
    {
        var result = _centerCostPeriodService.SaveFromList(centerCostUserModel);
        
        return Ok(result);
    }
}
