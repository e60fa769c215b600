/*
 * Stores contract additives and answers the paged, filtered and grouped queries used to list them.
 * Add returns an int. GetByKey and GetByKeyAllLines both fetch one additive by id.
 */
namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public interface IContractAdditiveRepository
    {
        int Add(ContractAdditive contractAdditive);
        void Update(ContractAdditive contractAdditive);
        void Remove(ContractAdditive contractAdditive);
        List<ContractAdditive> GetAllContractAdditivesByContractId(int contractId);
        ContractAdditive GetByKeyAllLines(int id);
        /// <summary>
        /// Returns a bool that tells whether the contract has an additive awaiting approval.
        /// </summary>
        bool ExistAdditivePendingApproval(int contractId);
        ContractAdditive GetByKey(int id);
        List<ViewModelAdditive> GetAdditiveServiceOrReadjustment(int contractModificationId, int placeId);
        /// <summary>
        /// Paged lists take a skip offset only; page size is not part of any signature.
        /// </summary>
        List<ContractAdditive> GetAllWithPagination( int skip);
        List<ContractAdditive> GetAdditiveByContract(int contractId);
        List<ContractAdditive> GetAdditiveByContractWithPagination(int contractId, int skip);
        /// <summary>
        /// value is a single int tested against id or number, as the method name states.
        /// </summary>
        List<ContractAdditive> GetAllAdditivesOfContractByIdOrNumber(int contractId, int value, int skip);
        List<ContractAdditive> GetAllAdditivesByIdOrNumber(int value, int skip);
        /// <summary>
        /// Type and status filters take lists of int ids plus a nullable contractId, so one query
        /// covers all contracts or a single contract.
        /// </summary>
        List<ContractAdditive> GetAdditiveByType(List<int> type, int skip, int? contractId);
        List<ContractAdditive> GetAdditiveByStatus(List<int> status, int skip, int? contractId);
        List<ContractAdditive> GetAllAdditivesByTypeAndStatus(List<int> type, List<int> status, int skip, int? contractId);
        /// <summary>
        /// Grouping queries return view models per additive type or per status, either across all
        /// additives or for one contract.
        /// </summary>
        List<ContractAdditiveTypeViewModel> GetAllAdditiveTypeGrouping();
        List<ContractAdditiveTypeViewModel> GetAdditivesTypeOriginContractIdGrouping(int contractId);
        List<ContractAdditiveStatusViewModel> GetAdditivesOriginContractIdStatusGrouping(int contractId);
        List<ContractAdditiveStatusViewModel> GetAllAdditiveStatusGrouping();
        /// <summary>
        /// The page-count queries return int and mirror the filters of the list queries, but none
        /// of them takes skip.
        /// </summary>
        int GetAllPagesToPaginationByContractId(int contractId);
        int GetAllPagesToPagination();
        int GetAllAdditivesPagesBySelectedType(List<int> type, int? contractId);
        int GetAllAdditivesPagesBySelectedStatus(List<int> status, int? contractId); 
        int GetAllAdditivesPagesBySelectedStatusAndType(List<int> type, List<int> status, int? contractId);
    }
}
