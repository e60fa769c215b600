/*
 * Stores and loads beneficiary provisions through the add-on's database factory: reads look up a
 * record by key, while writes call the entity's own Add or Update and then set its record state to
 * Created.
 */
using ContractOne.DI;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;
using Obberel.DI;
using Obberel.DI.Extensions;

namespace ContractOne.Infra.Provisions;

// Factory here is the add-on's DBContractOne factory of 010, not this assembly's ContractOne.Infra.Factory.
using Factory = ContractOne.DI.Factory;

public class BeneficiaryProvisionRepository : IBeneficiaryProvisionRepository
{    
    public BeneficiaryProvision Get(int id)
    {
        return Factory.DBContractOne.GetByKey<BeneficiaryProvision>(id, "provisão de beneficiário");
    }

    public void Add(BeneficiaryProvision beneficiaryProvision)
    {
        beneficiaryProvision.Add();
        // The state is set only after Add returns, so if Add throws, the state is left unchanged.
        beneficiaryProvision.StateRecord = eState.Created;
    }

    public void Update(BeneficiaryProvision beneficiaryProvision)
    {
        beneficiaryProvision.Update();
        beneficiaryProvision.StateRecord = eState.Created;
    }
}
