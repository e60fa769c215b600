/*
 * Persistence and approval-flow entry points for contract modifications. There are plain reads by
 * contract or status, and view-model queries for the management form and the approval screen.
 * Single modifications are added and updated, and two calls start or restart the approval flow.
 */
using System.Collections.Generic;
using ContractOne.DI.Helpers.Filters;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.ContractModifications.ViewModels;

namespace ContractOne.DI.Contracts.ContractModifications
{
    public interface IContractModificationRepository
    {
        List<ContractModification> GetAll();
        List<ContractModification> GetByContractId(int contractId);
        List<ContractModification> GetByStatus(ContractStatusEnum status);
        /// <summary>
        /// searchValue defaults to null, so callers may omit it; the userName argument is required.
        /// </summary>
        List<ContractModificationViewModel> GetContractModificationViewModelsToContractManagentForm(int contractId, EContractModificationStatus status, string userName, string searchValue = null);
        List<ContractModificationFlowViewModel> GetContractModificationFlowViewModelsToApprovation(FiltersContractApproval filter, string userName, ApprovalFlowStatusEnum statusFlow = ApprovalFlowStatusEnum.None);
        /// <summary>
        /// Works on a list already loaded, for example from the approval query above, rather than
        /// on filter arguments.
        /// </summary>
        List<ContractModificationFlowViewModel> GetFirstAfterGroup(List<ContractModificationFlowViewModel> contractModifications);
        ContractModification GetById(int id);
        void Add(ContractModification contractModification);
        void Update(ContractModification contractModification);
        void SendToApprovalFlowProcess(ContractModification contractModification);
        /// <summary>
        /// Takes only the id, whereas the service's resend takes the whole ContractModification.
        /// </summary>
        void ReSendToApprovalFlowProcess(int contractModificationId);
    }
}
