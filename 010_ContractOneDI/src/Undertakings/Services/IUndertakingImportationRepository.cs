/*
 * Declares the lookups an undertaking import needs. Most take a company database name first: they
 * fetch a project, cost center, contact or bank account, or test that a business partner, business
 * place, country, state or county exists. The area type, product type and activity group checks
 * take only an id. GetDefaultProduct returns the UndertakingProduct for an Undertaking.
 */
using ContractOne.DI.Sbo.BusinessPartnerBankAccounts;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.CenterCosts;
using Obberel.DI.B1.Projects;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;

namespace ContractOne.DI.Undertakings.Services
{
    public interface IUndertakingImportationRepository
    {
        ProjectCode GetProject(string companyDb, string code);
        CenterCostsCode GetCenterCost(string companyDb, string ocrCode);
        BusinessPartnerContact GetContactPerson(string companyDb, int contactPrsnCode);
        BusinessPartnerBankAccount GetBankAccount(string companyDb, int bankAbsEntry);

        bool ExistBusinessPartner(string companyDb, string cardCode);
        bool ExistBusinessPlace(string companyDb, int bplId);
        bool ExistCountry(string companyDb, string code);
        /// <summary>
        /// ExistState also takes the country code, so a state code is tested within that country.
        /// </summary>
        bool ExistState(string companyDb, string code, string countryCode);
        bool ExistCounty(string companyDb, int absId);
        bool ExistAreaType(int areaTypeId);
        bool ExistProductType(int productTypeId);
        bool ExistActivityGroup(int activityGroupId);
        UndertakingProduct GetDefaultProduct(Undertaking undertaking);
    }
}
