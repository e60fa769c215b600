/*
 * Answers GET api/currencies by reading every currency through the injected repository and
 * returning the list unchanged in a 200 OK response. The action takes no route or query
 * parameters.
 */
using ContractOne.Domain.BusinessOne.Currencies;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.Currencies;

[ApiController]
[Route("api/currencies")]
public class CurrenciesController : ControllerBase
{
    private ICurrenciesRepository _currenciesRepository;
    
    public CurrenciesController( ICurrenciesRepository currenciesRepository )
    {
        _currenciesRepository = currenciesRepository;
    }
    
    [HttpGet]
    public IActionResult GetAllCurrencies()
    {
       List<Currency> currencies = _currenciesRepository.GetAllCurrencies();
       return Ok(currencies);

    }
}
