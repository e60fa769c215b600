/*
 * Payload shape of one contract in a relay message. ContractWebHookService copies it onto a
 * DocumentImport, turning the four booleans into Y or N flags.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.WebHook
{
    public class ContractImportWebHook
    {
        public int companyId { get; set; }
        public string cardCode { get; set; }
        public string cardName { get; set; }
        public DateTime dateConclusion { get; set; }
        public DateTime dateStart { get; set; }
        public string projectId { get; set; }
        public int slpCode { get; set; }
        /// <summary>
        /// Arrives as text and is converted to short when copied.
        /// </summary>
        public string groupNum { get; set; }
        public int classificationId { get; set; }
        public int contractTypeId { get; set; }
        /// <summary>
        /// Also read straight from the raw JSON of the first contract, so the failure history can
        /// name the contract.
        /// </summary>
        public string alternateNumber { get; set; }
        public string paymentMethod { get; set; }
        public string comments { get; set; }
        public string header { get; set; }
        public string footer { get; set; }
        public string currency { get; set; }
        public bool proBonoRelationShip { get; set; }
        public bool expensesRefund { get; set; }
        public string objectOfTheContract { get; set; }
        public string fine { get; set; }
        public bool allowAdvance { get; set; }
        public bool royalties { get; set; }
        public string royaltiesDesc { get; set; }
        /// <summary>
        /// docEntrySbo and objTypeSbo become the import's DocRef and ObjType.
        /// </summary>
        public int docEntrySbo { get; set; }
        public int objTypeSbo { get; set; }
        public int productSaleReportType { get; set; }
        /// <summary>
        /// JSON text that the user field helper parses into the import's user fields.
        /// </summary>
        public string userFields { get; set; }
        public List<ContractLineImportWebHook> lines { get; set; }
        public List<ContracRepresentativetImportWebHook> representatives { get; set; }
    }
}
