/*
 * Handles company configuration under api/configSettings. Only the company switch requires
 * authorization and reaches the settings service. The other actions reply true at once.
 */
using ContractOne.Domain.Company;
using ContractOne.Domain.Services.Settings;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Settings
{
    [ApiController, Route("api/configSettings")]
    public class ConfigSettingsController : ControllerBase
    {
        private IConfigSettingsService _configSettingsService;

        public ConfigSettingsController(IConfigSettingsService configSettingsService)
        {
            _configSettingsService = configSettingsService;
        }

        /// <summary>
        /// Any GET on the base route gets true, with no authorization required.
        /// </summary>
        [HttpGet]
        public IActionResult IsInstaled()
        {
            return Ok(true);
        }

        /// <summary>
        /// The route segment is spelled swithCompany, and callers must use that exact path.
        /// </summary>
        [HttpPost, Route("swithCompany"), Authorize]
        public IActionResult SwitchCompany(CompanySource companySource)
        {
            _configSettingsService.SwitchCompany(companySource);

            return Ok(true);
        }

        [HttpPost, Route("install")]
        public IActionResult Install(Domain.Company.CompanySource companySource)
        {
            return Ok(true);
        }
    }
}
