/*
 * Main service for contract modifications. A modification groups lines, and each line points at a
 * service additive, readjust additive, date additive or disagreement, matching the places in
 * EContractModificationPlace. For each kind there is a create member that builds a line and an
 * update member. Lines are attached to a modification, and Add or Update receives the documents
 * through IContractModificationProcessParam. Validation members check contracts, lines, pending
 * additive lines and the user's classification, and two members start or restart the approval
 * flow.
 */
using System.Collections.Generic;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Helpers.Filters;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.ContractModifications.ViewModels;

namespace ContractOne.DI.Contracts.ContractModifications
{
    public interface IContractModificationService
    {
        List<ContractModification> GetAll();
        List<ContractModification> GetByContractId(int contractId);
        List<ContractModification> GetByStatus(ContractStatusEnum status);
        List<ContractModificationViewModel> GetContractModificationViewModelsToContractManagentForm(int contractId, EContractModificationStatus status, string userName, string searchValue = null);
        List<ContractModificationFlowViewModel> GetContractModificationFlowViewModelsToApprovation(FiltersContractApproval filter, string userName, ApprovalFlowStatusEnum statusFlow = ApprovalFlowStatusEnum.None);
        ContractModification GetById(int id);
        /// <summary>
        /// Takes the modification and returns nothing, so any lines are set on the passed object.
        /// </summary>
        void FillLines(ContractModification contractModification);
        /// <summary>
        /// Each of these four create members receives one document and returns the new line. That
        /// line can then be handed to AddModificationLineOnContractModification.
        /// </summary>
        ContractModificationLine CreateModificationLineAndAddServiceAdditive(ContractAdditive serviceAdditive);
        ContractModificationLine CreateModificationLineAndAddReadjustAdditive(ContractAdditive readjustAdditive);
        ContractModificationLine CreateModificationLineAndAddDateAdditive(ContractAdditive additive);
        ContractModificationLine CreateModificationLineAndAddDisagreement(DisagreementContract disagreement);
        /// <summary>
        /// The update members take only the document, not the modification or line, and return
        /// nothing.
        /// </summary>
        void UpdateModificationLineAndServiceAdditive(ContractAdditive serviceAdditive);
        void UpdateModificationLineAndReadjustAdditive(ContractAdditive additive);
        void UpdateModificationLineAndDateAdditive(ContractAdditive additive);
        void UpdateModificationLineAndDisagreement(DisagreementContract disagreement);
        /// <summary>
        /// Attaches a line to the given modification; SaveModificationLines is the separate member
        /// taking the modification for persisting its lines.
        /// </summary>
        void AddModificationLineOnContractModification(ContractModification contractModification, ContractModificationLine contractModificationLine);
        void SaveModificationLines(ContractModification contractModification);
        /// <summary>
        /// Add and Update both take the process parameter, so one call carries the modification
        /// together with all four of its place documents.
        /// </summary>
        void Add(ContractModification contractModification, IContractModificationProcessParam processParam);
        void Update(ContractModification contractModification, IContractModificationProcessParam processParam);
        void SendToApprovalFlowProcess(ContractModification contractModification);
        void ReSendToApprovalFlowProcess(ContractModification contractModification);
        /// <summary>
        /// Checks contract line ids across the readjust additive and the disagreement of one
        /// process parameter together.
        /// </summary>
        void ValidContractLineIdsInReadjustAndDisagreement(IContractModificationProcessParam processParam);
        void ValidateDocLinkedContract(int contractId);
        /// <summary>
        /// Two overloads: one validates by contract line ids, the other by loaded ContractLine
        /// objects.
        /// </summary>
        void ValidateLines(List<int> contractLineIds);
        void ValidateLines(List<ContractLine> contractLines);
        void ValidContractLine(ContractLine contractLine);
        /// <summary>
        /// Returns a bool for one contract line rather than throwing, unlike the Valid and Validate
        /// members, which return void.
        /// </summary>
        bool ExistAdditiveLinesPending(int contractLineId);
        void ValidClassificationUser(int contractId);
    }
}
