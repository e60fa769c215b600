/*
 * Stores beneficiary provision orders: get by id, by provision id or by linked invoice id, add and
 * update.
 */
using System.Collections.Generic;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using ContractOne.DI.Provisions.ContractProvisions.Services;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;

public interface IBeneficiaryProvisionOrderRepository
{
    /// <summary>
    /// Returns BeneficiaryProvisionDocMarketing rows rather than orders, selected by an
    /// IProvisionFilter plus a dateType string.
    /// </summary>
    List<BeneficiaryProvisionDocMarketing> GetProvisionOrders(IProvisionFilter filters, string dateType);
    
    List<BeneficiaryProvisionOrder> GetByProvisionInvoiceId(int provisionInvoiceId);
    
    void Add(BeneficiaryProvisionOrder beneficiaryProvisionOrder);
    
    void Update(BeneficiaryProvisionOrder beneficiaryProvisionOrder);

    BeneficiaryProvisionOrder Get(int provisionOrderId);

    List<BeneficiaryProvisionOrder> GetByBeneficiaryProvisionId(int beneficiaryProvisionId);
}
