/*
 * Maintains SettingEmail records, with Save next to separate Add and Update. It reads by object
 * type or without a key, checks whether any record exists, and offers SetIfExistInSbo.
 */
namespace ContractOne.DI.Settings.SettingEmail
{
    public interface ISettingEmailService
    {
        void SaveSettingEmail(SettingEmail settingEmail);
        void AddSettingEmail(SettingEmail settingEmail);
        void UpdateSettingEmail(SettingEmail settingEmail);
        void RemoveSettingEmail(SettingEmail settingEmail);
        SettingEmail GetSettingEmail(int objType);
        SettingEmail GetSettingEmail();
        void SetIfExistInSbo(SettingEmail settingEmail);
        bool ExistAnyRegistry();
    }
}
