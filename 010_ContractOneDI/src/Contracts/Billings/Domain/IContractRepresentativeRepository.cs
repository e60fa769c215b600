/*
 * Declares two interfaces, a repository and a service, with the same single read of a contract's
 * representative by contract id.
 */
namespace ContractOne.DI.Contracts.Billings.Domain {
    public interface IContractRepresentativeRepository {
        ContractRepresentative GetByContractId(int contractId);
    }
    public interface IContractRepresentativeService {
        ContractRepresentative GetByContractId(int contractId);
    }
}
