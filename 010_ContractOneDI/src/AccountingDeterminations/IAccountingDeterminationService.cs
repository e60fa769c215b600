/*
 * Single-method contract resolving expense and revenue accounts from a filter, a company database
 * and a contract type.
 */
using ContractOne.DI.Contracts;

namespace ContractOne.DI.AccountingDeterminations;

public interface IAccountingDeterminationService
{
    AccountingDetermination GetAccountingDetermination(IAccountingDeterminationFilter filter, string companyDb, ContractTypeEnum contracType);
}
