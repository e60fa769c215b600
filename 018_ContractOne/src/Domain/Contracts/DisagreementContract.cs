using ContractOne.DI.Contracts;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.Contracts
{
    /// <summary>
    /// Header of a contract dispute. It holds its own lines and documents, and carries status ids
    /// next to typed views of them.
    /// </summary>
    public class DisagreementContract
    {

        /// <summary>
        ///  Constructor
        /// </summary>		
        public DisagreementContract()
        {
            // Both collections start empty so callers can add lines and documents without a null
            // check.
            Lines = new List<DisagreementContractLine>();
            Documents = new List<DisagreementContractDocument>();
        }


        /// <summary>
        /// Id
        /// </summary>		
        public int Id { get; set; }

        /// <summary>
        /// Código do contrato
        /// </summary>		
        public int ContractId { get; set; }

        /// <summary>
        /// Id da empresa
        /// </summary>		
        public int CompanyId { get; set; }


        /// <summary>
        /// Código do parceiro de negócio
        /// </summary>		
        public string CardCode { get; set; }

        /// <summary>
        /// Razão social
        /// </summary>		
        public string CardName { get; set; }

        /// <summary>
        /// Número do documento
        /// </summary>		
        public int SequenceNumber { get; set; }

        /// <summary>
        /// Id do status do contrato
        /// </summary>		
        public int StatusId { get; set; }

        /// <summary>
        /// Tipo de operação
        /// </summary>		
        public int TypeId { get; set; }

        /// <summary>
        /// Data de criação
        /// </summary>		
        public DateTime DateAdd { get; set; }

        /// <summary>
        /// Data de emissão
        /// </summary>		
        public DateTime DateCreate { get; set; }

        /// <summary>
        /// Motivo padrão da criação
        /// </summary>		
        public int DefaultReasonToCreate { get; set; }

        /// <summary>
        /// Nome do usuário
        /// </summary>		
        public string UserName { get; set; }

        /// <summary>
        /// Observações
        /// </summary>		
        public string Comments { get; set; }

        /// <summary>
        /// Valor Total
        /// </summary>		
        public decimal DocTotal { get; set; }

        /// <summary>
        /// Número alternativo
        /// </summary>		
        public string AlternateNumber { get; set; }

        /// <summary>
        /// Status do Contrato
        /// </summary>		
        public int ContractStatusId { get; set; }

        /// <summary>
        /// Tipo de Documento
        /// </summary>		
        public int TypeDocumentId { get; set; }

        /// <summary>
        /// Criado por
        /// </summary>		
        public int CreatedBy { get; set; }

        /// <summary>
        /// Aprovação por
        /// </summary>		
        public int ApprovalBy { get; set; }


        /// <summary>
        /// Typed view of TypeDocumentId. The setter is private, so outside code changes the value
        /// through TypeDocumentId itself.
        /// </summary>
        public ObjectTypeDocumentEnum ObjetcTypeDocumentEnum
        {
            get => (ObjectTypeDocumentEnum)TypeDocumentId;
            private set => TypeDocumentId = value.To<int>();
        }

        /// <summary>
        /// Reads ContractStatusId. StatusEnum below reads the separate StatusId, and the two ids
        /// are not kept in step here.
        /// </summary>
        public ContractStatusEnum ContractStatusEnum
        {
            get => (ContractStatusEnum)ContractStatusId;
            private set => ContractStatusId = value.To<int>();
        }

        /// <summary>
        /// Public read and write view of TypeId.
        /// </summary>
        public DisagreementContractTypeEnum TypeEnum
        {
            get { return (DisagreementContractTypeEnum)TypeId; }
            set { TypeId = value.To<int>(); }
        }

        /// <summary>
        /// IsPendingApproval and IsPendingCorrection use this view, so they test StatusId, not
        /// ContractStatusId.
        /// </summary>
        public ContractStatusEnum StatusEnum
        {
            get { return (ContractStatusEnum)StatusId; }
            private set { StatusId = value.To<int>(); }
        }

        public List<DisagreementContractLine> Lines { get; set; }

        public List<DisagreementContractDocument> Documents { get; set; }

        /// <summary>
        /// True only when StatusId holds PendingApproval. ContractStatusId is not checked.
        /// </summary>
        public bool IsPendingApproval()
        {
            return StatusEnum == ContractStatusEnum.PendingApproval;
        }

        /// <summary>
        /// True only when StatusId holds PendingCorrection.
        /// </summary>
        public bool IsPendingCorrection()
        {
            return StatusEnum == ContractStatusEnum.PendingCorrection;
        }

        /// <summary>
        /// Stores the application that created the dispute as an int in CreatedBy.
        /// </summary>
        public SourceApplicationEnum CreatedByEnum
        {
            get { return (SourceApplicationEnum)CreatedBy; }
            set { CreatedBy = (int)value; }
        }

        /// <summary>
        /// Stores the application that holds approval as an int in ApprovalBy.
        /// </summary>
        public SourceApplicationEnum ApprovalByEnum
        {
            get { return (SourceApplicationEnum)ApprovalBy; }
            set { ApprovalBy = (int)value; }
        }
    }
}
