/*
 * Lists recurrence types for authenticated clients: a GET at api/recurrenceType calls the
 * repository's GetAll once per request and returns its result unchanged in a 200 response.
 */
using ContractOne.Domain.Contracts.RecurrenceTypes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.RecurrenceTypes;

[ApiController]
[Route("api/recurrenceType")]
public class RecurrenceTypeController : ControllerBase
{
    private IRecurrenceTypeRepository _repository;

    public RecurrenceTypeController(IRecurrenceTypeRepository repository)
    {
        _repository = repository;
    }

    [HttpGet]
    [Authorize]
    public IActionResult GetAll()
    {
        var recurrenceTypes = _repository.GetAll();

        return Ok(recurrenceTypes);
    }
}
