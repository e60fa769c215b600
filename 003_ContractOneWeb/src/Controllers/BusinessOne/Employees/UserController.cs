/*
 * Handles user lookups and the signed-in user's own settings under api/user, with every action
 * behind [Authorize]. Lookups go to the injected user service. The settings actions first read the
 * caller's claims from the injected UserSession and use the UserName claim as the user code.
 */
using ContractOne.Domain.Services.Users;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ContractOne.Domain.Security;
using ContractOne.Domain.Services;
using ContractOne.Domain.Users;
using ComboSelect = ContractOne.Web.Models.ComboSelect;

namespace ContractOne.Web.Controllers.BusinessOne.Employees;

[ApiController]
[Route("api/user")]

public class UserController : ControllerBase
{
    private readonly IUserService _userService;

    private readonly UserSession _userSession;
    
    public UserController(IUserService userService, UserSession userSession)
    {
        _userService = userService;
        _userSession = userSession;

    }
    
    /// <summary>
    /// userCode arrives from the route as text, and literal GET routes such as selection and
    /// getLoggedSettings are matched before this parameter route.
    /// </summary>
    [HttpGet]
    [Authorize]
    [Route("{userCode}")]
    public IActionResult GetByEmpId(String userCode)
    {
        var user = _userService.GetByCode(userCode);
        return Ok(user);
    }
    [HttpGet]
    [Authorize]
    public IActionResult GetAll()
    {
        var users = _userService.All();
        return Ok(users);
    }
    [HttpGet]
    [Authorize]
    [Route("selection")]
    public IActionResult GetAllForSelection()
    {
        var users = _userService.All();
        ComboSelect.UserList userList = new ComboSelect.UserList(users.ToList());
        return Ok(userList);
    }
    
    /// <summary>
    /// [ApiController] binds settings from the request body because it is a complex type, and any
    /// UserCode the body carries is overwritten with the caller's name before the update.
    /// </summary>
    [HttpPut]
    [Authorize]
    [Route("updateSetting")]
    public IActionResult UpdateSetting(UserSettings settings)
    {
        var userClaims = _userSession.GetUserClaims();
        String userCode = userClaims.UserName;
        settings.UserCode = userCode;
        _userService.UpdateUserSettings(settings);
        return Ok(true);
    }
    [HttpGet]
    [Authorize]
    [Route("getLoggedSettings")]
    public IActionResult getLoggedSettings()
    {
        var userClaims = _userSession.GetUserClaims();
        String userCode = userClaims.UserName;
        var userSettings = _userService.GetUserSettings(userCode);
        return Ok(userSettings);
    }
   
}
