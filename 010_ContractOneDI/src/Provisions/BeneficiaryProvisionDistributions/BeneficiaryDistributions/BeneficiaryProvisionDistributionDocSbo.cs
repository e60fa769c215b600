/*
 * Plain data holder with no behavior or defaults, grouping a business partner's codes, a document
 * total, a contact, bank details and the beneficiary entries.
 */
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions
{
    public class BeneficiaryProvisionDistributionDocSbo
    {
        public string CardCode { get; set; }
        public string CardName { get; set; }
        public decimal DocTotal { get; set; }
        public int CntctPrsnCode { get; set; }
        public int BankAbsEntry { get; set; }
        public string BankCode { get; set; }
        public string BankAccount { get; set; }
        public string BankBranch { get; set; }
        /// <summary>
        /// Stays null until a caller assigns a list, so readers must check it before iterating.
        /// </summary>
        public List<BeneficiaryProvisionBenef> Beneficiaries { get; set; }
    }
}
