/*
 * Returns every country from the injected repository at GET api/country in a 200 OK response; the
 * [Authorize] attribute requires an authenticated caller.
 */
using Microsoft.AspNetCore.Mvc;
using ContractOne.Domain.BusinessOne.Countries;

namespace ContractOne.Web.Controllers.BusinessOne.Countries;

[ApiController]
[Route("api/country")]
public class CountryController : ControllerBase
{
    private ICountryRepository _repository;
    
    public CountryController(ICountryRepository repository)
    {
        _repository = repository;
    }

    [Microsoft.AspNetCore.Authorization.Authorize]
    [HttpGet]
    public IActionResult GetAll()
    {
        var countries = _repository.GetAll();
        return Ok(countries);
    }
}
