/*
 * Exposes one parameterless query that returns CompanyDataBaseUser records as a list.
 */
using ContractOne.Domain.CompaniesDataBaseUsers;

namespace ContractOne.Domain.CompaniesDataBaseUsers
{
    public interface ICompanyDataBaseUserRepository
    {
        List<CompanyDataBaseUser> GetAllCompanyDataBaseUsers();
    }
}
