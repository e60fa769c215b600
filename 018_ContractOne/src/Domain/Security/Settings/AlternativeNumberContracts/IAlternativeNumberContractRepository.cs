/*
 * Declares persistence for alternative contract numbering, looked up by id or by contract type,
 * with a listing and a check for whether a contract type already has an alternative number.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Security.Settings.AlternativeNumberContracts;

public interface IAlternativeNumberContractRepository
{
    AlternativeNumberContract GetByKey(int id);
    AlternativeNumberContract GetByContractType(ContractTypeEnum contractType);

    void Add(AlternativeNumberContract alternativeNumberContract);

    void Update(AlternativeNumberContract alternativeNumberContract);

    void Remove(AlternativeNumberContract alternativeNumberContract);

    List<AlternativeNumberContract> GetAllAlternativeNumberContracts();

    bool ExistNumberAlternative(ContractTypeEnum contractType);
}
