/*
 * Reads ledger accounts. GetAll takes an optional name that defaults to null, and two methods
 * fetch one account by code.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.Accounts
{
    public interface IAccountRepository
    {
        IEnumerable<Account> GetAll(string name = null);
        Account GetBalance(string acctCode);
        Account Get(string acctCode);
    }
}
