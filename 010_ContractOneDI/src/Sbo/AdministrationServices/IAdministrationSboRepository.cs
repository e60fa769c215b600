/*
 * Declares per-company-database reads of an AdministrationSbo record and of a short value through
 * GetPercentDesc.
 */
namespace ContractOne.DI.Sbo.AdministrationServices
{
    public interface IAdministrationSboRepository
    {
        AdministrationSbo GetAdministrationSbo(string companyDb);

        short GetPercentDesc(string companyDb);
    }
}
