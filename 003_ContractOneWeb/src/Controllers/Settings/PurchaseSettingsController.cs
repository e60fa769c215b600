using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Settings;
using ContractOne.Web.Models.Setting.FieldsSetting;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Settings;

[ApiController]
[Route("api/purchaseSettings")]
public class PurchaseSettingsController : ControllerBase
{
    private IPurchaseSettingsRepository _purchaseSettingsRepository;
    private IPurchaseSettingsService _purchaseSettingsService;

    /// <summary>
    ///     Construtor da classe
    /// </summary>
    /// <param name="purchaseSettingsService"></param>
    /// <param name="purchaseSettingsRepository"></param>
    public PurchaseSettingsController(IPurchaseSettingsService purchaseSettingsService,
        IPurchaseSettingsRepository purchaseSettingsRepository)

    {
        _purchaseSettingsService = purchaseSettingsService;
        _purchaseSettingsRepository = purchaseSettingsRepository;
    }

    /// <summary>
    ///     Busca todas as configurações de compras
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    [Route("default")]
    public IActionResult GetDefaultSettings()
    {
        var settings = _purchaseSettingsRepository.GetSettings();

        return Ok(settings);
    }

    /// <summary>
    ///     Busca todas as configurações de compras
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    public IActionResult GetAllSettings()
    {
        var settings = _purchaseSettingsService.GetAllFieldsPurchaseSettings();

        return Ok(settings);
    }

    /// <summary>
    ///     Salva as configurações de compras
    /// </summary>
    /// <param name="fieldsBooleanSettings"></param>
    /// <returns></returns>
    [HttpPost]
    [Authorize]
    public IActionResult SaveSettings(List<FieldsBooleanSettings> fieldsBooleanSettings)
    {
        _purchaseSettingsService.Update(fieldsBooleanSettings);

        return Ok(true);
    }
}
