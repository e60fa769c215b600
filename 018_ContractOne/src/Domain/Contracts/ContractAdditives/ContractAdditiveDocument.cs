/*
 * Describes a document an additive requires. Int flags mark whether an attachment is needed,
 * whether it is needed in the last measurement, and whether it was received, and the attached
 * files hang off the record.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public class ContractAdditiveDocument
    {
        /// <summary>
        /// Attachments starts empty rather than null.
        /// </summary>
        public ContractAdditiveDocument() => Attachments = new List<ContractAdditiveDocumentAttach>();

        public int Id { get; set; }
        public int ContractAdditiveId { get; set; }
        public string Description { get; set; }
        public int NeedAttach { get; set; }
        public int NeedAttachInTheLastMeasurement { get; set; }
        public int Received { get; set; }
        public int ArchiveId { get; set; }
        public string Comments { get; set; }
        public DateTime DateAdd { get; set; }
        public List<ContractAdditiveDocumentAttach> Attachments { get; set; }

    }
}
