/*
 * Maintains guarantee taxes under api/GuaranteeTax, with each operation on its own literal route
 * and every action requiring an authenticated caller. Write actions take their payload from the
 * JSON body, call the service and answer true once the call returns, discarding whatever the
 * service yields. Reads return the service data.
 */
using ContractOne.Domain.Security.Settings.GuaranteeTaxes;
using ContractOne.Domain.Services.Settings.GuaranteeTaxes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using System.Collections.Generic;
using System.Security.Claims;

namespace ContractOne.Web.Controllers.Settings.GuaranteeTaxes;

[ApiController]
[Route("api/GuaranteeTax")]
public class GuaranteeTaxController : ControllerBase
{
    private readonly IGuaranteeTaxService _guaranteeTaxService;
    
    public GuaranteeTaxController(IGuaranteeTaxService guaranteeTaxService)
    {
        _guaranteeTaxService = guaranteeTaxService;
    }

    [HttpPost]
    [Route("saveFromList")]
    [Authorize]
    public IActionResult SaveFromList(List<GuaranteeTax> guaranteeTaxes)
    {
        _guaranteeTaxService.SaveFromList(guaranteeTaxes);

        return Ok(true);
    }
    
    [HttpPost]
    [Route("Create")]
    [Authorize]
    public IActionResult Add(GuaranteeTax guaranteeTax)
    {
        _guaranteeTaxService.Add(guaranteeTax);

        return Ok(true);
    }
    
    [HttpPut]
    [Route("Update")]
    [Authorize]
    public IActionResult Update(GuaranteeTax guaranteeTax)
    {
        _guaranteeTaxService.Update(guaranteeTax);

        return Ok(true);
    }

    [HttpPost]
    [Route("Remove")]
    [Authorize]
    public IActionResult Remove(GuaranteeTax guaranteeTax)
    {
        // Removal is a POST to Remove that carries the full tax object in the body, not a DELETE
        // by id.
        _guaranteeTaxService.Remove(guaranteeTax);

        return Ok(true);
    }

    [HttpGet]
    [Route("GetAll")]
    [Authorize]
    public IActionResult GetAll()
    {
        List<GuaranteeTax> guaranteeTaxes = _guaranteeTaxService.GetAll();

        return Ok(guaranteeTaxes);
    }

    [HttpGet]
    [Route("GetByKey/{key}")]
    [Authorize]
    public IActionResult GetByKey(int key)
    {
        // The path segment named key is forwarded to the service's GetById, and a non-numeric
        // value fails int binding, which yields 400 under [ApiController].
        var guaranteeTaxes = _guaranteeTaxService.GetById(key);

        return Ok(guaranteeTaxes);
    }
}
