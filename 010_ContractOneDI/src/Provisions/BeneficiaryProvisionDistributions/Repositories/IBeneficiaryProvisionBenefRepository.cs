/*
 * Data access for provision beneficiaries. It offers three all-beneficiaries status checks per
 * provision id, lookups by linked order or invoice id, single updates and history appends.
 */
using System.Collections.Generic;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories
{
    public interface IBeneficiaryProvisionBenefRepository
    {
        bool AllProvisionBeneficiariesAlloweds(int beneficiaryProvisionId);

        bool AllProvisionBeneficiariesProvisioneds(int beneficiaryProvisionId);

        bool AllProvisionBeneficiariesCanceleds(int beneficiaryProvisionId);

        List<BeneficiaryProvisionBenef> GetBeneficiariesByOrderId(int provisionOrderId);
        
        List<BeneficiaryProvisionBenef> GetBeneficiariesByInvoiceId(int provisionInvoiceId);
        
        void Update(BeneficiaryProvisionBenef beneficiary);

        /// <summary>
        /// Takes a separate BeneficiaryProvisionBenefHist record, so history is written apart from
        /// Update of the beneficiary itself.
        /// </summary>
        void AddHist(BeneficiaryProvisionBenefHist hist);
    }
}
