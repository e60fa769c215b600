/*
 * Maps api/taxModelUser routes to create, remove, update and read TaxModelUser entries, plus a
 * bulk save of a list, all behind Authorize. Each action forwards its bound input to
 * ITaxModelUserService and returns the service's result as a 200 body, so the service decides the
 * response shape.
 */
using ContractOne.Domain.Security.Settings.TaxModelUsers;
using ContractOne.Domain.Services.Settings.TaxModelUsers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Settings.TaxModelUsers;

[ApiController]
[Route("api/taxModelUser")]
public class TaxModelUserController:ControllerBase
{
    private ITaxModelUserService _taxModelUserService;

    public TaxModelUserController(ITaxModelUserService taxModelUserService)
    {
        _taxModelUserService = taxModelUserService;
    }
    
    [Authorize]
    [HttpPost]
    [Route("create")]
    public IActionResult Create(TaxModelUser taxModelUser)
    {
        var response = _taxModelUserService.Add(taxModelUser);

        return Ok(response);
    }
    
    /// <summary>
    /// Removal uses POST with the entity in the body rather than DELETE with an id.
    /// </summary>
    [Authorize]
    [HttpPost]
    [Route("remove")]
    public IActionResult Remove(TaxModelUser taxModelUser)
    {
        var response = _taxModelUserService.Remove(taxModelUser);

        return Ok(response);
    }
    
    [Authorize]
    [HttpPut]
    [Route("update")]
    public IActionResult Update(TaxModelUser taxModelUser)
    {
        var response = _taxModelUserService.Update(taxModelUser);

        return Ok(response);
    }
    
    [Authorize]
    [HttpGet]
    [Route("getByKey/{id}")]
    public IActionResult GetByKey(int id)
    {
        // id is taken from the getByKey/{id} segment, and the service result is returned
        // unchanged.
        var task = _taxModelUserService.GetById(id);

        return Ok(task);
    }
    
    [Authorize]
    [HttpGet]
    [Route("getAll")]
    public IActionResult GetAll()
    {
        var task = _taxModelUserService.GetAll();

        return Ok(task);
    }

    /// <summary>
    /// The saveFromList route maps to the service's AddFromList, and the list binds from the JSON
    /// body.
    /// </summary>
    [Authorize]
    [Route("saveFromList")]
    [HttpPost]
    public IActionResult AddFromList(List<TaxModelUser> taxModelUsers)
    {
        var response = _taxModelUserService.AddFromList(taxModelUsers);

        return Ok(response);
    }
}
