/*
 * Declares reading purchase settings and updating them from a list of boolean setting fields.
 */
using ContractOne.Web.Models.Setting.FieldsSetting;

namespace ContractOne.Domain.Security.Settings;

public interface IPurchaseSettingsRepository
{
    PurchaseSetting GetSettings();
    void Update(List<FieldsBooleanSettings> fields);
}
