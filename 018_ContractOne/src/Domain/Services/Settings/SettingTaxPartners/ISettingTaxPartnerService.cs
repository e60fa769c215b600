/*
 * Maintains tax partner settings; single writes return void, but batch SaveFromList returns a
 * ContractOneResultResponse, and GetByKey returns a nullable SettingTaxPartner that callers must
 * check.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.SettingTaxPartners;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Settings.SettingTaxPartners
{
    public interface ISettingTaxPartnerService
    {
        void Add(SettingTaxPartner settingTaxPartner);
        void Delete(SettingTaxPartner settingTaxPartner);
        void Update(SettingTaxPartner settingTaxPartner);
        List<SettingTaxPartner> GetAll();
        SettingTaxPartner? GetByKey(int key);
        ContractOneResultResponse SaveFromList(List<SettingTaxPartner> settingTaxPartners);
    }
}
