/*
 * Service contract exposing only the keyless read of Setting.
 */
namespace ContractOne.Domain.Settings
{
    public interface ISettingService
    {
        Setting Get();
    }
}
