namespace ContractOne.Domain.Settings;

/// <summary>
/// Pass-through to the repository, with no validation or caching of its own.
/// </summary>
public class SettingService(ISettingRepository settingRepository)
    : ISettingService
{
    private readonly ISettingRepository _settingRepository = settingRepository;

    /// <summary>
    /// A company with no settings row yet gets the settings' defaults, as the add-on's own settings service gives them.
    /// </summary>
    public Setting Get()
    {
        return _settingRepository.Get() ?? new Setting();
    }

    public Dtos.SettingStartupDto GetSettingStartupDto()
    {
        return _settingRepository.GetSettingStartupDto();
    }
}
