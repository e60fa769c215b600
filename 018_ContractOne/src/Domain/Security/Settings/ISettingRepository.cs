/*
 * Declares reading the setting, updating it, and saving boolean field settings from a list.
 */
using ContractOne.Web.Models.Setting.FieldsSetting;

namespace ContractOne.Domain.Security.Settings;

public interface ISettingRepository
{
    Setting GetSetting();
    void SaveFieldsSettings(List<FieldsBooleanSettings> settings);
    void Update(Setting setting);
}
