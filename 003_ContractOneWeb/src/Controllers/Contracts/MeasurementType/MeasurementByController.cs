/*
 * Answers authenticated GET requests at api/measurementBy with the result of the repository's
 * GetAll in a 200 body, taking no parameters; the controller holds only the injected repository.
 */
using ContractOne.Domain.Contracts.MeasurementType;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.MeasurementType;

[ApiController]
[Route("api/measurementBy")]
public class MeasurementByController : ControllerBase
{
    private IMeasurementByRepository _repository;

    public MeasurementByController(IMeasurementByRepository repository)
    {
        _repository = repository;
    }

    [HttpGet]
    [Authorize]
    public IActionResult GetAll()
    {
        var measurementsByTypes = _repository.GetAll();

        return Ok(measurementsByTypes);
    }
}
