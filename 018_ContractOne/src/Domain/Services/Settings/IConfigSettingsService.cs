/*
 * Sets or switches the CompanySource in use and checks the connection, returning a bool.
 */
using ContractOne.Domain.Company;
using ContractOne.Web.Models.Setting;

namespace ContractOne.Domain.Services.Settings
{
    public interface IConfigSettingsService
    {
        void SetCompany(CompanySource companySurce);
        void SwitchCompany(CompanySource companySource);

        bool CheckConnection();
    }
}
