/*
 * Exposes add, remove, update, list and key lookup for UserValidation entries at
 * api/userValidation. Each action requires Authorize and forwards to IUserValidationService.
 */
using ContractOne.Domain.Security.Settings.Validations;
using ContractOne.Domain.Services.Settings.Validation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Settings.UserValidations;

[ApiController]
[Route("api/userValidation")]
public class UserValidationController : ControllerBase
{
    private readonly IUserValidationService _userValidationService;

    /// <summary>
    ///     construtor da classe
    /// </summary>
    /// <param name="userValidationService"></param>
    public UserValidationController(IUserValidationService userValidationService)
    {
        _userValidationService = userValidationService;
    }

    [Authorize]
    [Route("Add")]
    [HttpPost]
    public IActionResult Add(UserValidation userValidation)
    {
        // Add, Remove and Update answer true after the service call, not a result from the
        // service.
        _userValidationService.Add(userValidation);

        return Ok(true);
    }

    [Authorize]
    [Route("Remove")]
    [HttpPost]
    public IActionResult Remove(UserValidation userValidation)
    {
        // Remove is a POST with the whole entity in the body rather than a DELETE by id.
        _userValidationService.Remove(userValidation);

        return Ok(true);
    }

    [Authorize]
    [Route("Update")]
    [HttpPut]
    public IActionResult Update(UserValidation userValidation)
    {
        _userValidationService.Update(userValidation);

        return Ok(true);
    }

    [Authorize]
    [Route("getAll")]
    [HttpGet]
    public IActionResult GetAll()
    {
        // The list comes back as the service returns it.
        var userValidations = _userValidationService.GetAll();

        return Ok(userValidations);
    }

    /// <summary>
    /// The getByKey route has no placeholder, so id is read from the query string, as in
    /// getByKey?id=3.
    /// </summary>
    [Authorize]
    [Route("getByKey")]
    [HttpGet]
    public IActionResult getByKey(int id)
    {
        var userValidations = _userValidationService.GetByKey(id);

        return Ok(userValidations);
    }
}
