/*
 * Declares a lookup that returns one AccountingDetermination for a filter, a company database name
 * and a contract type.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Business.AccountingDeterminations;

public interface IAccountingDeterminationService
{
    AccountingDetermination GetAccountingDetermination(IAccountingDeterminationFilter filter, string companyDb, ContractTypeEnum contracType);
}
