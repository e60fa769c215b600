/*
 * Handles holidays and their lines under api/holiday through the injected service, with every
 * action requiring an authenticated caller. Reads return service data, while Create, Update,
 * Delete and RemoveFromList answer true once the service call returns, whatever it produces.
 * Single deletion is a POST to {id}, and batch removal takes a list of holidays in the body.
 */
using ContractOne.Domain.Security.Settings.Holidays;
using ContractOne.Domain.Services.Settings.Holidays;
using ContractOne.Web;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Routing;
using System.Collections.Generic;
using System.Security.Claims;

namespace ContractOne.Web.Controllers.Settings.Holidays;

[ApiController]
[Route("api/holiday")]
public class HolidayController : ControllerBase
{
    private IHolidayService _holidayService;
    
    public HolidayController(IHolidayService holidayService)
    {
        _holidayService = holidayService;
    }

    [HttpGet]
    [Route("{id}")]
    [Authorize]
    public IActionResult GetByKey(int id)
    {
        Holiday holiday = _holidayService.GetByKey(id);

        return Ok(holiday);
    }

    [HttpGet]
    [Authorize]
    public IActionResult GetAll()
    {
        IEnumerable<Holiday> holidays = _holidayService.GetAll();

        return Ok(holidays);
    }

    [HttpPost]
    [Authorize]
    public IActionResult Create(Holiday holiday)
    {
        _holidayService.Add(holiday);
        return Ok(true);
    }

    [HttpPut]
    [Authorize]
    public IActionResult Update(Holiday holiday)
    {
        _holidayService.Update(holiday);
        return Ok(true);
    }

    [HttpPost]
    [Route("{id}")]
    [Authorize]
    public IActionResult Delete(int id)
    {
        
        _holidayService.Delete(id);
        return Ok(true);
    }

    [HttpGet]
    [Route("{id}/lines")]
    [Authorize]
    public IActionResult GetLines(int id)
    {
        // Lines are fetched through the two-segment {id}/lines route, so they never collide with
        // GetByKey on {id}.
        IEnumerable<HolidayLine> lines = _holidayService.GetLines(id);

        return Ok(lines);
    }
    
    [HttpPost]
    [Route("removeFromList")]
    [Authorize]
    public IActionResult RemoveFromList(List<Holiday> holidays)
    {
        // The literal removeFromList outranks the {id} template that Delete also uses for POST, so
        // POST api/holiday/removeFromList reaches this action rather than being read as an id.
        _holidayService.RemoveFromList(holidays);

        return Ok(true);
    }
}
