/*
 * Serves custom language entries under api/CustomLanguage through the injected service. The two
 * reads carry no Authorize attribute, while insert, update and remove do. The writes take a
 * CustomLanguage from the body and answer true once the service call returns.
 */
using ContractOne.Domain.Security.Settings.Language;
using ContractOne.Domain.Services.Settings.Language;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Security.Claims;

namespace ContractOne.Web.Controllers.Settings.Language;

[ApiController]
[Route("api/CustomLanguage")]
public class CustomLanguageController : ControllerBase
{
    private ICustomLanguageService _customLanguageService;

    public CustomLanguageController(ICustomLanguageService customLanguageService)
    {
        _customLanguageService = customLanguageService;
    }

    [HttpGet]
    [Route("Formated/{locale}")]
    public IActionResult GetFormated(string locale)
    {
        // The locale path segment, as in Formated/en-US, is forwarded unchanged, and the service's
        // string is returned as the response body.
        string result = _customLanguageService.GetAllFormated(locale);

        return Ok(result);
    }

    [HttpGet]
    public IActionResult Get()
    {
        List<CustomLanguage> customLanguage = _customLanguageService.GetAll();

        return Ok(customLanguage);
    }

    [HttpPost]
    [Authorize]
    public IActionResult Insert(CustomLanguage customLanguages)
    {
        _customLanguageService.Add(customLanguages);

        return Ok(true);
    }

    [HttpPut]
    [Authorize]
    public IActionResult Update(CustomLanguage customLanguages)
    {
        _customLanguageService.Update(customLanguages);

        return Ok(true);
    }

    [HttpDelete]
    [Authorize]
    public IActionResult Remove(CustomLanguage customLanguages)
    {
        // Remove is an HTTP DELETE whose entry arrives in the request body, which [ApiController]
        // infers for this complex type.
        _customLanguageService.Remove(customLanguages);

        return Ok(true);
    }
}
