/*
 * Provides read and bulk-save endpoints for undertaking users at api/undertakingUser. Each action
 * forwards to IUndertakingUserService behind Authorize. Lookups exist by user code, by numeric key
 * and by project code, and the route templates decide which of these a given path reaches.
 */
using ContractOne.Domain.Services.UndertakingUsers;
using ContractOne.Domain.UndertakingUsers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Settings.UndertakingUsers;

[ApiController]
[Route("api/undertakingUser")]
public class UndertakingUserController:ControllerBase
{
    private IUndertakingUserService _undertakingUserService;

    public UndertakingUserController(IUndertakingUserService undertakingUserService)
    {
        _undertakingUserService = undertakingUserService;
    }

    [HttpGet]
    [Authorize]
    public IActionResult GetAllUndertakngUsers()
    {
        var users = _undertakingUserService.GetAllUndertakingUsers();

        return Ok(users);
    }
    
    [HttpGet]
    [Route("byUserCode/{userCode}")]
    [Authorize]
    public IActionResult GetAllByUserCode(string userCode)
    {
        var users = _undertakingUserService.GetAllByUserCode(userCode);

        return Ok(users);
    }
    
    /// <summary>
    /// The int constraint sends a numeric segment such as 42 to GetByKey. Any other single segment
    /// falls to the {prjCode} route, and byUserCode/ paths go to their literal route.
    /// </summary>
    [HttpGet]
    [Route("{id:int}")]
    [Authorize]
    public IActionResult GetByKey(int id)
    {
        var users = _undertakingUserService.GetByKey(id);

        return Ok(users);
    }

    [HttpGet]
    [Route("{prjCode}")]
    [Authorize]
    public IActionResult GetAllUndertakingUserByPrjCode(string prjCode)
    {
        var users = _undertakingUserService.GetAllByPrjCode(prjCode);

        return Ok(users);
    }

    [HttpPost]
    [Route("saveFromList")]
    [Authorize]
    public IActionResult SaveFromList(UndertakingUserModel undertakingUserModel)
    {
        // SaveFromList takes one UndertakingUserModel from the body, not a list, and returns the
        // service result.
        var response = _undertakingUserService.SaveFromList(undertakingUserModel);

        return Ok(response);
    }
}
