/*
 * Declares a TableQuery of accounts for a company database, with an overload narrowed by an int
 * business place id.
 */
using Obberel.DI;

namespace ContractOne.DI.Sbo.Interfaces
{
    public interface IAccountingAccountService
    {
        TableQuery GetAcitiveAccount(string companyDb);
        TableQuery GetAcitiveAccount(string companyDb, int bplId);
    }
}
