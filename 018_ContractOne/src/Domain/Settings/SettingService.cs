namespace ContractOne.Domain.Settings;

/// <summary>
/// Thin pass-through to the repository. Neither method adds validation or caching of its own.
/// </summary>
public class SettingService(ISettingRepository settingRepository)
    : ISettingService
{
    private readonly ISettingRepository _settingRepository = settingRepository;

    public Setting Get()
    {
        return _settingRepository.Get();
    }

    public Dtos.SettingStartupDto GetSettingStartupDto()
    {
        return _settingRepository.GetSettingStartupDto();
    }
}
