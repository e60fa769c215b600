/*
 * Stores beneficiary provision invoices: get by id or by provision id, add and update.
 */
using System.Collections.Generic;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using ContractOne.DI.Provisions.ContractProvisions.Services;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;

public interface IBeneficiaryProvisionInvoiceRepository
{
    /// <summary>
    /// Returns BeneficiaryProvisionDocMarketing rows rather than invoices, selected by an
    /// IProvisionFilter plus a dateType string.
    /// </summary>
    List<BeneficiaryProvisionDocMarketing> GetProvisionInvoices(IProvisionFilter filters, string dateType);

    BeneficiaryProvisionInvoice Get(int id);
    
    List<BeneficiaryProvisionInvoice> GetByBeneficiaryProvisionId(int beneficiaryProvisionId);
    
    void Add(BeneficiaryProvisionInvoice beneficiaryProvisionInvoice);
    
    void Update(BeneficiaryProvisionInvoice beneficiaryProvisionInvoice);
}
