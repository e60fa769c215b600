/*
 * Declares a single read that lists every CompanyDataBase entry.
 */
namespace ContractOne.Domain.Security.Settings.CompanyDataBases;

public interface ICompanyDataBaseRepository
{
    List<CompanyDataBase> GetAllDataBases();
}
