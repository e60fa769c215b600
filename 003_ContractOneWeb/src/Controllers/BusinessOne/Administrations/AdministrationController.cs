/*
 * Returns the administration data that the service provides, at GET api/Administration.
 */
using ContractOne.Domain.BusinessOne.Administrations;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.Administrations
{
    /// <summary>
    /// Placed on the class, so every action here requires an authenticated user.
    /// </summary>
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class AdministrationController : ControllerBase
    {
        private readonly IAdministrationService _administrationService;

        public AdministrationController(IAdministrationService administrationService)
        {
            _administrationService = administrationService;
        }

        [HttpGet]
        public IActionResult GetDecimal()
        {
            // The result of GetAdministration is sent unchanged as the response body.
            var administration = _administrationService.GetAdministration();

            return Ok(administration);
        }
    }
}
