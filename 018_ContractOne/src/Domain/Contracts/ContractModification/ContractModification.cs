/*
 * Models a change request against a contract, storing status, contract type and the creating and
 * approving application as raw integers and exposing typed enum views over them. The Is...
 * predicates read those views and the Set... methods write through them, so each enum property and
 * its integer field always hold the same value. Editing is allowed only while the status is
 * pending correction.
 */
using ContractOne.DI.Contracts;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.Contracts.ContractModification
{
    public class ContractModification
    {
        /// <summary>
        ///  Id
        /// </summary>		
        public int Id { get; set; }


        /// <summary>
        ///  Data da criação
        /// </summary>		
        public DateTime CreateDate { get; set; }


        /// <summary>
        ///  Status da alteração de contrato
        /// </summary>		
        public int StatusId { get; set; }


        /// <summary>
        ///  Id da empresa
        /// </summary>		
        public int CompanyId { get; set; }


        /// <summary>
        ///  Numero alternativo do contrato
        /// </summary>		
        public string AlternateNumber { get; set; }


        /// <summary>
        ///  Nome da empresa
        /// </summary>		
        public string CompanyName { get; set; }


        /// <summary>
        ///  Id do contrato
        /// </summary>		
        public int ContractId { get; set; }


        /// <summary>
        ///  Id do tipo do contrato
        /// </summary>		
        public int ContractTypeId { get; set; }


        /// <summary>
        ///  Código do parceiro de negócio do contrato
        /// </summary>		
        public string CardCode { get; set; }


        /// <summary>
        ///  Nome do parceiro de negócio do contrato
        /// </summary>		
        public string CardName { get; set; }


        /// <summary>
        ///  Observações da alteração de contrato
        /// </summary>		
        public string Comments { get; set; }


        /// <summary>
        ///  Criado por
        /// </summary>		
        public int CreatedBy { get; set; }


        /// <summary>
        ///  Aprovação por
        /// </summary>		
        public int ApprovalBy { get; set; }


        /// <summary>
        ///  Moeda
        /// </summary>		
        public string Currency { get; set; }

        /// <summary>
        /// The getter is a plain cast with no range check, so a CreatedBy that matches no
        /// SourceApplicationEnum member comes back as an unnamed enum value.
        /// </summary>
        public SourceApplicationEnum CreatedByEnum
        {
            get => (SourceApplicationEnum)CreatedBy;
            set => CreatedBy = (int)value;
        }

        public EContractModificationStatus StatusEnum
        {
            get => (EContractModificationStatus)StatusId;
            // The setter converts with the To<int> extension while the getter is a plain cast;
            // StatusId stays the only stored value.
            set => StatusId = value.To<int>();
        }


        public ContractTypeEnum ContractTypeEnum
        {
            get => (ContractTypeEnum)ContractTypeId;
            set => ContractTypeId = value.To<int>();
        }


        public bool IsStatusPendingApproval()
        {
            return StatusEnum == EContractModificationStatus.PendingApproval;
        }

        public bool IsContractTypeNone()
        {
            return ContractTypeEnum == ContractTypeEnum.None;
        }

        public bool IsContractTypeProvider()
        {
            return ContractTypeEnum == ContractTypeEnum.Provider;
        }
 
        public bool IsStatusNone()
        {
            return StatusEnum == EContractModificationStatus.None;
        }

        public bool IsStatusApproved()
        {
            return StatusEnum == EContractModificationStatus.Approved;
        }

        public bool IsStatusDisapproved()
        {
            return StatusEnum == EContractModificationStatus.Disapproved;
        }

        public bool IsStatusPendingCorrection()
        {
            return StatusEnum == EContractModificationStatus.PendingCorrection;
        }


        public SourceApplicationEnum ApprovalByEnum
        {
            get => (SourceApplicationEnum)ApprovalBy;
            set => ApprovalBy = (int)value;
        }

        /// <summary>
        /// Status changes go through StatusEnum; nothing here checks the current status before
        /// moving to pending approval, so any status can be overwritten.
        /// </summary>
        public void SetStatusPendingApproval()
        {
            StatusEnum = EContractModificationStatus.PendingApproval;
        }

        public void SetStatusApproved()
        {
            StatusEnum = EContractModificationStatus.Approved;
        }

        public void SetStatusDisapproved()
        {
            StatusEnum = EContractModificationStatus.Disapproved;
        }

        public void SetStatusPendingCorrection()
        {
            StatusEnum = EContractModificationStatus.PendingCorrection;
        }

        /// <summary>
        /// Records SourceApplicationEnum.ContractWeb in CreatedBy through CreatedByEnum.
        /// </summary>
        public void SetCreateByContractPlus()
        {
            CreatedByEnum = SourceApplicationEnum.ContractWeb;
        }

        /// <summary>
        /// Records SourceApplicationEnum.ContractWeb in ApprovalBy through ApprovalByEnum.
        /// </summary>
        public void SetApprovalByContractPlus()
        {
            ApprovalByEnum = SourceApplicationEnum.ContractWeb;
        }

        /// <summary>
        /// Only PendingCorrection counts as editable; pending approval, approved, disapproved, none
        /// and any unnamed status value all return false.
        /// </summary>
        public bool IsEditable()
        {
            return IsStatusPendingCorrection();
        }

    }
}
