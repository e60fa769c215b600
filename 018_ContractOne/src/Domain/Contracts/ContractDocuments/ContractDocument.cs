/*
 * Holds a contract document and its attachment list, and reports validation failures as a returned
 * collection rather than by throwing. SetContractDocumentId links the attachments back to this
 * document once its Id is set.
 */
using ContractOne.Domain.Exeptions;
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ContractDocuments
{
    using Exceptions = ContractOne.Domain.Exeptions.Exceptions;
    public class ContractDocument
    {
        public ContractDocument()
        {
            // The list starts empty, so SetContractDocumentId and callers can iterate it without a
            // null check.
            Attachments = new List<ContractDocumentAttach>();
        }
        public int Id { get; set; }
        public int TypeDocumentId { get; set; }
        public int ContractId { get; set; }
        public string Description { get; set; }
        public int NeedAttach { get; set; }
        public int NeedAttachInTheLastMeasurement { get; set; }
        public List<ContractDocumentAttach> Attachments { get; set; }
        public int PaymentBlock { get; set; }

        /// <summary>
        /// Copies the current Id onto every attachment in the list. Attachments added after the
        /// call keep their old ContractDocumentId.
        /// </summary>
        public void SetContractDocumentId()
        {
            Attachments.ForEach(c => c.ContractDocumentId = Id);
        }

        /// <summary>
        /// Both checks always run, so a document with no contract and no description gets two
        /// entries. An empty collection means valid.
        /// </summary>
        public Exceptions Validate()
        {
            var exceptions = new Exceptions();
            // Only zero is rejected here; a negative ContractId passes.
            if (ContractId.Equals(0))
            {
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.InvalidContractId)));
            }

            if (string.IsNullOrEmpty(Description))
            {
                exceptions.Add(new ContractOneException(MessageService.Message(MessageSystem.DescriptionOfDocumentNotNull)));
            }

            return exceptions;
        }
    }
}
