/*
 * Serves the general application settings under api/settings: reading and replacing the stored
 * Setting, saving field flags, listing field definitions, and uploading, reading or removing the
 * company logo. Setting reads and writes go to ISettingRepository, while field definitions, logo
 * upload and removal, and time values go through ISettingsService. IArchiveRepository is used only
 * to turn the logo id kept in the settings into the stored archive. The class-level Authorize
 * applies to every action.
 */
using ContractOne.Domain.Security.Settings;
using Setting = ContractOne.Domain.Settings.Setting;
using ContractOne.Infra.Archives;
using ContractOne.Web.Models.Setting.FieldsSetting;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Settings;

[Authorize]
[ApiController]
[Route("api/settings")]
public class SettingsController : ControllerBase
{
    private readonly ISettingRepository _settingRepository;
    private readonly ISettingsService _settingService;
    private readonly IArchiveRepository _archiveRepository;
    public SettingsController(
        ISettingRepository settingRepository,
        ISettingsService settingService,
        IArchiveRepository archiveRepository)
    {
        _settingRepository = settingRepository;
        _settingService = settingService;
        _archiveRepository = archiveRepository;
    }

    /// <summary>
    ///     Busca todas as configurações
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    public IActionResult GetDefault()
    {
        var settings = _settingRepository.GetSetting();

        return Ok(settings);
    }

    /// <summary>
    /// The changeSettings route replaces the settings from the posted Setting. SaveSettings below
    /// also uses POST but answers the bare api/settings path, so the two routes do not collide.
    /// </summary>
    [Route("changeSettings")]
    [HttpPost]
    public IActionResult UpdateSettings(Setting setting)
    {
        _settingRepository.Update(setting);

        return Ok(true);
    }

    /// <summary>
    ///     Salva as configurações de campos compras
    /// </summary>
    /// <param name="settings"></param>
    /// <returns></returns>
    [HttpPost]
    public IActionResult SaveSettings(List<FieldsBooleanSettings> settings)
    {
        _settingRepository.SaveFieldsSettings(settings);

        return Ok(true);
    }

    /// <summary>
    ///     Busca todos os campos por validacao
    /// </summary>
    /// <returns></returns>
    [Route("definitions")]
    [HttpGet]
    public IActionResult GetAllFields()
    {
        // Field definitions come from the service rather than the repository that GetDefault
        // reads.
        var fields = _settingService.GetFields();

        return Ok(fields);
    }

    [HttpPost]
    [Route("uploadLogoCompany")]
    public IActionResult UploadLogo(IFormFile file)
    {
        // file binds from multipart form data, since [ApiController] infers the form source for
        // IFormFile.
        _settingService.UploadLogoCompany(file);
        return Ok(true);
    }

    [HttpGet]
    [Route("logoCompany")]
    public IActionResult GetLogoCompany()
    {
        // The logo is found in two steps: read the current settings, then look up the archive by
        // their CompanyLogoId.
        var settings = _settingRepository.GetSetting();
        var archive = _archiveRepository.GetByKey(settings.CompanyLogoId);
        return Ok(archive);
    }

    [HttpPut]
    [Route("updateConfigTime")]
    public IActionResult UpdateConfigTime(Setting timeValue)
    {
        // The action takes a whole Setting from the body but hands it to UpdateTimeValue, not to
        // the repository's full Update.
        _settingService.UpdateTimeValue(timeValue);
        return Ok(true);
    }
    
    [HttpDelete]
    [Route("removeLogo")]
    public IActionResult RemoveLogo()
    {
        _settingService.RemoveLogo();
        return Ok(true);
    }
}
