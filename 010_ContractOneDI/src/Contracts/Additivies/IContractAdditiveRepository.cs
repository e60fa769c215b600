/*
 * Persistence for additives: two lookups by int id, add, update, and a check for a pending
 * additive of any listed type on a contract, apart from a given additive id.
 */
namespace ContractOne.DI.Contracts.Additivies {
    using System.Collections.Generic;

    public interface IContractAdditiveRepository {

        ContractAdditive GetAdditive(int id);

        ContractAdditive GetByKey(int id);

        void Add(ContractAdditive additive);

        void Update(ContractAdditive additive);
        bool ExistAdditivePendingBy(List<ContractAdditiveTypeEnum> additiveTypes, int contractId, int additiveId);
    }
}
