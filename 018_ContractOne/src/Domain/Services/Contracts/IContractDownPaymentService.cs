/*
 * A down-payment contract with queries by contract, code and status. Most queries are paged
 * through a skip offset, and matching page-count calls return an int. It also covers restriction
 * checks, cancellation, update, and creation, with Add and AddProvision each returning an int.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Contracts.ContractDownPayments;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IContractDownPaymentService
    {
        bool CheckIfThereIsARestriction(int contracrId);

        List<ContractDownPayment> GetShowDownPaysByContract(int contractId);

        List<ContractDownPayment> GetApproveDownPaysByContract(int contractId);

        List<ContractDownPayment> GetByContractIdUsingPagination(int contractId, int skip);

        List<ContractDownPayment> GetAllUsingPagination(int skip);

        int GetAllPagesOfDownpaymentsByContractId(int contractId, int skip);

        int GetAllPagesOfDownPayments(int skip);

        List<ContractDownPaymentStatusViewModel> GetAllStatus();

        List<ContractDownPaymentStatusViewModel> GetAllStatusGroupByContractId(int contractId);

        List<ContractDownPayment> GetByCodeAndContractId(int id, int contractId, int skip);

        List<ContractDownPayment> GetByCodeOrContractId(int code, int skip);

        /// <summary>
        /// contractId is nullable, so one call serves queries with and without a contract.
        /// GetAllPagesByStatus takes the same status list and contractId, but no skip.
        /// </summary>
        List<ContractDownPayment> GetByStatus(List<int> status, int skip, int? contractId);

        int GetAllPagesByStatus(List<int> status, int? contractId);

        /// <summary>
        /// Cancel is overloaded: this form takes a contract id and returns a bool, while the other
        /// takes an approval sequence entry and returns nothing.
        /// </summary>
        bool Cancel(int contractId);

        void Update(ContractDownPayment contractDownPayment);

        void Cancel(ContractDownPaymentApprovalSequence contractDownPaymentApprovalSequence);

        int AddProvision(int downPaymentId);

        int Add(ContractDownPaymentAdd downPayment);
    }
}
