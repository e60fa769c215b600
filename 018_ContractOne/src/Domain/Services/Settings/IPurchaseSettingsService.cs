/*
 * Reads all boolean purchase field settings and updates them as one whole list.
 */
using System.Collections.Generic;
using ContractOne.Web.Models.Setting.FieldsSetting;

namespace ContractOne.Domain.Services.Settings
{
    public interface IPurchaseSettingsService
    {
        List<FieldsBooleanSettings> GetAllFieldsPurchaseSettings();

        void Update(List<FieldsBooleanSettings> fieldsBooleanSettings);
    }
}
