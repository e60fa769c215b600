/*
 * Declares saving alternative contract numbers from a list, which yields a
 * ContractOneResultResponse, and listing all of them.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.AlternativeNumberContracts;

namespace ContractOne.Domain.Services.AlternativeNumberContracts;

public interface IAlternativeNumberContractService
{
    ContractOneResultResponse SaveFromList(List<AlternativeNumberContract> alternativeNumberContracts);
    List<AlternativeNumberContract> GetAllAlternativeNumberContracts();
}
