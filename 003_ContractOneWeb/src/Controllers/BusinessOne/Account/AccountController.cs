/*
 * Returns the accounts the repository finds for an optional name taken from the query string, for
 * authenticated callers only.
 */
using ContractOne.Domain.BusinessOne.Accounts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Security.Claims;

namespace ContractOne.Web.Controllers.BusinessOne.Account
{
    [ApiController]
    [Route("api/Account")]
    public class AccountController : ControllerBase
    {
        private IAccountRepository _repository;

        public AccountController(IAccountRepository repository)
        {
            _repository = repository;
        }

        [HttpGet]
        [Authorize]
        public IActionResult GetAll([FromQuery] string name)
        {
            var accounts = _repository.GetAll(name);

            return Ok(accounts);
        }
    }
}
