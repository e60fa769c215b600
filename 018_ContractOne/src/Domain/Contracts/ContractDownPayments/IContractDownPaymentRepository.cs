/*
 * Stores contract down payments and answers balance, status, approval and paged listing queries.
 * Add returns an int, and the other writes return nothing. Paged lists take a skip offset, and
 * status queries take a list of status ids with a nullable contractId.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Contracts.ContractDownPayments
{
    public interface IContractDownPaymentRepository
    {
        int Add(ContractDownPayment contractDownPayment);

        void Remove(ContractDownPayment contractDownPayment);

        void Update(ContractDownPayment contractDownPayment);

        List<ContractDownPayment> GetAllByContractId(int contractId);

        ContractDownPayment GetByKey(int id);

        /// <summary>
        /// Returns a decimal balance for a pair of measurement id and DocEntry.
        /// </summary>
        decimal GetBalance(int measurementId, int docEntry);
        bool ExistAnyPendingOrApproved(int contractId);
        List<ContractDownPayment> GetShowDownPaysByContract(int contractId);
        List<ContractDownPayment> GetApproveDownPaysByContract(int contractId);
        List<ContractDownPayment> GetByContractIdUsingPagination(int contractId, int skip);
        List<ContractDownPayment> GetAllUsingPagination(int skip);
        List<ContractDownPayment> GetByCodeAndContractId(int id, int contractId, int skip);
        List<ContractDownPayment> GetByCodeOrContractId(int code, int skip);
        List<ContractDownPayment> GetByStatus(List<int> status, int skip, int? contractId);
        int GetAllPagesByStatus(List<int> status, int? contractId);
        /// <summary>
        /// Unlike GetAllPagesByStatus, these page-count queries also take skip.
        /// </summary>
        int GetAllPagesOfDownpaymentsByContractId(int contractId, int skip);
        int GetAllPagesOfDownPayments(int skip);
        List<ContractDownPaymentStatusViewModel> GetAllStatus();
        List<ContractDownPaymentStatusViewModel> GetAllStatusGroupByContractId(int contractId);
        /// <summary>
        /// Unlike the query service's HasDocCanceled, this one takes a ContractTypeEnum instead of
        /// a company database and contract id.
        /// </summary>
        bool HasDocCanceled(int docEntry, ContractTypeEnum contractType);
        /// <summary>
        /// Returns the int codes of the approval templates for the given down payment.
        /// </summary>
        List<int> GetApprovalTemplatesCodeAuthorizations(ContractDownPayment contractDownPayment);
    }
}
