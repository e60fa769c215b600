/*
 * Declares add, delete, update, listing and key lookup for SettingTaxPartner records.
 */
namespace ContractOne.Domain.Security.Settings.SettingTaxPartners;

public interface ISettingTaxPartnerRepository
{
    void Add(SettingTaxPartner settingTaxPartner);

    void Delete(SettingTaxPartner settingTaxPartner);

    void Update(SettingTaxPartner settingTaxPartner);

    List<SettingTaxPartner> GetAll();

    SettingTaxPartner GetByKey(int key);
}
