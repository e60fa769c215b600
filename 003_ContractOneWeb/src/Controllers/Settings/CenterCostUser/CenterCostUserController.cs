/*
 * Offers center cost user endpoints under api/centerCostUser, each forwarding to the injected user
 * service and returning its result with status 200. Every action requires an authenticated caller.
 * Besides the plain list and the key lookup, it fetches users by a code in several ways, saves
 * from one posted model, and copies profile data from one posted model through
 * CopyProFileUserFromList.
 */
using System.Collections.Generic;
using System.Security.Claims;
using FluentValidation;
using ContractOne.Domain.Security.Settings.CenterCostPeriods;
using ContractOne.Domain.Security.Settings.CenterCostUsers;
using ContractOne.Domain.Services.CenterCostPeriods;
using ContractOne.Domain.Services.CenterCostUsers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace ContractOne.Web.Controllers.Settings.CenterCostUser;

[ApiController]
[Route("api/centerCostUser")]
public class CenterCostUserController : ControllerBase
{
    private ICenterCostUserService _centerCostUserService;
    public CenterCostUserController(ICenterCostUserService centerCostUserService)
    {
        _centerCostUserService = centerCostUserService;
    }
    
    [HttpGet]
    [Authorize]
    public IActionResult GetAllCenterCostUsers()
    {
        // The domain type is fully qualified because, inside this file-scoped namespace, the
        // simple name CenterCostUser resolves to the enclosing namespace of that name rather than
        // to the class.
        List<ContractOne.Domain.Security.Settings.CenterCostUsers.CenterCostUser> centerCostUsers =_centerCostUserService.GetAllCenterCostUsers();

        return Ok(centerCostUsers);
    }

    [HttpGet]
    [Route("notContainsCenterCostUser/{userCode}")]
    [Authorize]
    public IActionResult GetAllByUserCode(string userCode)
    {
        // The notContainsCenterCostUser literal segment keeps this two-segment route apart from
        // the single-segment {centerCostCode} route, and the action calls
        // GetAllByNotCenterCostUserCode.
        List<ContractOne.Domain.Security.Settings.CenterCostUsers.CenterCostUser> centerCostUsers =_centerCostUserService.GetAllByNotCenterCostUserCode(userCode);

        return Ok(centerCostUsers);
    }
    
    /// <summary>
    /// {id:int} outranks the unconstrained {centerCostCode} route, so a numeric segment such as 7
    /// is treated as a key and anything else as a code.
    /// </summary>
    [HttpGet]
    [Route("{id:int}")]
    [Authorize]
    public IActionResult GetByKey(int id)
    {
        ContractOne.Domain.Security.Settings.CenterCostUsers.CenterCostUser centerCostUsers = _centerCostUserService.GetByKey(id);

        return Ok(centerCostUsers);
    }
    
    [HttpGet]
    [Route("{centerCostCode}")]
    [Authorize]
    public IActionResult GetAllCenterCostUserByCenterCostCode(string centerCostCode)
    {
        
        List<ContractOne.Domain.Security.Settings.CenterCostUsers.CenterCostUser> centerCostUsers =_centerCostUserService.GetAllByCenterCostUserCode(centerCostCode);
        
        return Ok(centerCostUsers);
    }

    [HttpPost]
    [Route("saveFromList")]
    [Authorize]
    public IActionResult SaveFromList(CenterCostUserModel centerCostUserModel)
    {
        var result = _centerCostUserService.SaveFromList(centerCostUserModel);
        
        return Ok(result);
    }

    [HttpGet]
    [Route("centerCostUser/{userCode}")]
    [Authorize]
    public IActionResult GetAllNotContainsCenterCostUser(string userCode)
    {
        
        // Calls the same service method as GetAllCenterCostUserByCenterCostCode, so GET
        // centerCostUser/X returns what GET X returns there, with the path value passed as the
        // code.
        return Ok(_centerCostUserService.GetAllByCenterCostUserCode(userCode));
               
    }

    [HttpPost]
    [Route("CopyProFileUserFromList")]
    [Authorize]
    public IActionResult copyProFile(CenterCostCopyProFileUserModel centerCostCopyProFileUserModel)
    {
        return Ok(_centerCostUserService.CopyProFileUserFromList(centerCostCopyProFileUserModel));
    }
    
}
