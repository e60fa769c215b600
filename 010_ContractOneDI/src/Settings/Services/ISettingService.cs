/*
 * Exposes the Setting through both Get and GetSetting, plus the cancellation-reason flag.
 */
namespace ContractOne.DI.Settings.Services
{
    public interface ISettingService
    {
        Setting Get();
        Setting GetSetting();
        bool InformDefaultReasonForCancellation();
    }
}
