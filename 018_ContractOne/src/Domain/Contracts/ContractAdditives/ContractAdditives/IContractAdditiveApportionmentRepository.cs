/*
 * Stores apportionments of contract additive lines. Add, Update and Remove each act on one entity,
 * and the only query lists apportionments for one additive line id.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ContractAdditives.ContractAdditives
{
    public interface IContractAdditiveApportionmentRepository
    {
        void Add(ContractAdditiveApportionment contractAdditiveApportionment);
        void Update(ContractAdditiveApportionment contractAdditiveApportionment);
        void Remove(ContractAdditiveApportionment contractAdditiveApportionment);
        List<ContractAdditiveApportionment> GetAllContractAdditiveApportionments(int contractAdditiveLineId);
    }
}
