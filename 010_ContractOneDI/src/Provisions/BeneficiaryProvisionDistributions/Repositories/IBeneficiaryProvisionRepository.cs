/*
 * Gets a beneficiary provision by id, adds one or updates one; no delete is declared.
 */
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;

public interface IBeneficiaryProvisionRepository
{
    BeneficiaryProvision Get(int id);
    
    void Add(BeneficiaryProvision beneficiaryProvision);

    void Update(BeneficiaryProvision beneficiaryProvision);
}
