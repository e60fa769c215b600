/*
 * Exposes HTTP endpoints under api/settingTaxPartner to create, bulk-save, update, remove and read
 * SettingTaxPartner records. Each action passes its bound input straight to the injected
 * ISettingTaxPartnerService and adds no logic of its own. Every action requires an authenticated
 * caller.
 */
using ContractOne.Domain.Security.Settings.SettingTaxPartners;
using ContractOne.Domain.Services.Settings.SettingTaxPartners;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Settings.SettingTaxPartners;

[ApiController]
[Route("api/settingTaxPartner")]
public class SettingTaxPartnerController:ControllerBase
{
    private readonly ISettingTaxPartnerService _settingTaxPartner;

    public SettingTaxPartnerController(ISettingTaxPartnerService settingTaxPartner)
    {
        _settingTaxPartner = settingTaxPartner;
    }
    
    [Authorize]
    [HttpPost]
    [Route("create")]
    public IActionResult Add(SettingTaxPartner settingTaxPartner)
    {
        // Add, Update and Remove send back a plain true once the service call returns, so the
        // response body carries nothing from the service.
        _settingTaxPartner.Add(settingTaxPartner);

        return Ok(true);
    }

    [Authorize]
    [Route("saveFromList")]
    [HttpPost]
    public IActionResult SaveFromList(List<SettingTaxPartner> settingTaxPartner)
    {
        // Unlike Add, the list save returns whatever the service produces as the response body.
        var response = _settingTaxPartner.SaveFromList(settingTaxPartner);

        return Ok(response);
    }
    
    [Authorize]
    [HttpPut]
    [Route("update")]
    public IActionResult Update(SettingTaxPartner settingTaxPartner)
    {
        _settingTaxPartner.Update(settingTaxPartner);

        return Ok(true);
    }
    
    [Authorize]
    [HttpPost]
    [Route("remove")]
    public IActionResult Remove(SettingTaxPartner settingTaxPartner)
    {
        // Removal is a POST with the whole entity in the body, because [ApiController] binds
        // complex parameters from the body. The service method it calls is Delete.
        _settingTaxPartner.Delete(settingTaxPartner);
        
        return Ok(true);
    }

    [Authorize]
    [HttpGet]
    [Route("getAll")]
    public IActionResult GetAll()
    {
        var settings = _settingTaxPartner.GetAll();

        return Ok(settings);
    }
    
    [Authorize]
    [HttpGet]
    [Route("getByKey/{key}")]
    public IActionResult GetByKey(int key)
    {
        // key is bound from the route, so getByKey/5 passes 5.
        var settings = _settingTaxPartner.GetByKey(key);

        return Ok(settings);
    }
}
