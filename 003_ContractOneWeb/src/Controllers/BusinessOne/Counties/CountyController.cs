/*
 * Returns county lists from the injected repository through two GET endpoints under api/county,
 * one for all counties and one for a single state code. Both actions carry [Authorize], so they
 * require an authenticated caller.
 */
using Microsoft.AspNetCore.Mvc;
using ContractOne.Domain.BusinessOne.Counties;

namespace ContractOne.Web.Controllers.BusinessOne.Counties;

[ApiController]
[Route("api/county")]
public class CountyController : ControllerBase
{
    private ICountyRepository _repository;
    
    public CountyController(ICountyRepository repository)
    {
        _repository = repository;
    }

    /// <summary>
    /// The stateCode segment is passed to the repository as raw text, and the filtering happens
    /// there.
    /// </summary>
    [Microsoft.AspNetCore.Authorization.Authorize]
    [HttpGet("{stateCode}")]
    public IActionResult GetByStateCode(string stateCode)
    {
           var counties = _repository.GetAllByStateCode(stateCode); 
           return Ok(counties);
        
    }
    
    [Microsoft.AspNetCore.Authorization.Authorize]
    [HttpGet]
    public IActionResult GetAll()
    {
        var counties = _repository.GetAll();
        return Ok(counties);
    }
}
