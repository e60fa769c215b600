/*
 * Service over provision beneficiaries. The three status checks, the lookups and Update repeat the
 * repository's signatures. On top of those it declares linking beneficiaries to an order and
 * invoice, cancelling them one at a time or through a linked order or invoice, and writing
 * history. Every cancel method and AddProvisionBeneficiaryHist take a serverDate supplied by the
 * caller.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services
{
    public interface IBeneficiaryProvisionBenefService
    {
        bool AllProvisionBeneficiariesAlloweds(int beneficiaryProvisionId);

        bool AllProvisionBeneficiariesProvisioneds(int beneficiaryProvisionId);

        bool AllProvisionBeneficiariesCanceleds(int beneficiaryProvisionId);
        
        List<BeneficiaryProvisionBenef> GetBeneficiariesByOrderId(int provisionOrderId);
        
        List<BeneficiaryProvisionBenef> GetBeneficiariesByInvoiceId(int provisionInvoiceId);

        void Update(BeneficiaryProvisionBenef beneficiary);
        
        void SetProvisionBeneficiariesLinkedsAtOrderProvisioneds(int provisionOrderId, int provisionInvoiceId);
        
        void CancelProvisionBeneficiariesByLinkedOrder(BeneficiaryProvisionOrder provisionOrder, DateTime serverDate);
        
        void CancelProvisionBeneficiariesByLinkedInvoice(BeneficiaryProvisionInvoice provisionOrder, DateTime serverDate);
        
        /// <summary>
        /// Takes the same serverDate parameter as AddProvisionBeneficiaryHist.
        /// </summary>
        void CancelProvisionBeneficiary(BeneficiaryProvisionBenef beneficiary, DateTime serverDate);

        void AddProvisionBeneficiaryHist(BeneficiaryProvisionBenef beneficiary, DateTime serverDate);
    }
}
