/*
 * Reads Setting without any key, plus startup and contract-menu DTOs.
 */
using ContractOne.Domain.Settings.Dtos;

namespace ContractOne.Domain.Settings
{
    public interface ISettingRepository
    {
        Setting Get();

        SettingStartupDto GetSettingStartupDto();

        SettingContractMenuDto GetSettingContractMenuDto();
    }
}
