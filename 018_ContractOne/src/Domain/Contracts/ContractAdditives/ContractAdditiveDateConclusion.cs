/*
 * Carries the date changes an additive makes to a contract. ContractAdditiveDateConclusion records
 * old and new start and end dates on an additive. ContractAdditiveDateConclusionAdd holds only the
 * new dates, with comments and documents, keyed by contract id.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public class ContractAdditiveDateConclusion
    {
        public int Id { get; set; }
        public int ContractAdditiveId { get; set; }
        public DateTime OldDate { get; set; }
        public DateTime NewDate { get; set; }
        public DateTime OldDateEnd { get; set; }
        public DateTime NewDateEnd { get; set; }
    }
    public class ContractAdditiveDateConclusionAdd
    {
        public ContractAdditiveDateConclusionAdd()
        {
            // Documents starts as an empty list, so callers can add to it without a null check.
            Documents = new List<ContractAdditiveDocument>();
        }

        public int ContractId { get; set; }
        public DateTime NewDate { get; set; }
        public DateTime NewDateEnd { get; set; }

        public List<ContractAdditiveDocument> Documents { get; set; }
        public string Comments { get; set; }
    }
}
