/*
 * Declares the contract for beneficiary provision orders. It covers filtered and keyed reads,
 * building an IMarketingDocument from a distribution document plus its allowance data, and adding
 * that document. It also covers recording and updating order records, closing an order against a
 * provision invoice, and cancelling either the record or the purchase order document.
 */
using System.Collections.Generic;
using ContractOne.Common.Sbo;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.Common.Sbo.MarketingDocuments;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services
{
    public interface IBeneficiaryProvisionOrderService
    {
        List<BeneficiaryDistributions.BeneficiaryProvisionDocMarketing> GetProvisionOrders(IProvisionFilter filters, string dateType);

        BeneficiaryProvisions.BeneficiaryProvisionOrder Get(int provisionOrderId);
        List<BeneficiaryProvisions.BeneficiaryProvisionOrder> GetByBeneficiaryProvisionId(int beneficiaryProvisionId);
        /// <summary>
        /// GetByProvisionInvoiceId and SetProvisionOrderClosed both take a provision invoice id,
        /// relating order records to the invoice records that IBeneficiaryProvisionInvoiceService
        /// reads and writes.
        /// </summary>
        List<BeneficiaryProvisions.BeneficiaryProvisionOrder> GetByProvisionInvoiceId(int provisionInvoiceId);

        IMarketingDocument CreateDocumentXmlFile(BeneficiaryDistributions.BeneficiaryProvisionDistributionDocSbo docSbo, BeneficiaryDistributions.BeneficiaryProvisionDistributionDocToAllow docToAllow, IProvisionParam provisionParam);

        /// <summary>
        /// preventDefaultBusinessPartnerContactUsage is the same flag that the distribution service
        /// threads through AllowDistributions and its order-creating methods.
        /// </summary>
        int AddDocument(IMarketingDocument marketingDocument, bool preventDefaultBusinessPartnerContactUsage);

        [System.Obsolete("Remover depois que acesso sql server retornar funcionar.")]
        BeneficiaryProvisions.BeneficiaryProvisionOrder CreateProvisionOrder(BeneficiaryDistributions.BeneficiaryProvisionDistributionDocSbo docSbo, BeneficiaryDistributions.BeneficiaryProvisionDistributionDocToAllow docToAllow, IProvisionParam provisionParams, int docEntry);
        int Add(BeneficiaryProvisions.BeneficiaryProvisionOrder beneficiaryProvisionOrder);
        void Update(BeneficiaryProvisions.BeneficiaryProvisionOrder beneficiaryProvisionOrder);
        void SetProvisionOrderClosed(int provisionOrderId, int provisionInvoiceId);
        void CancelProvisionOrder(BeneficiaryProvisions.BeneficiaryProvisionOrder order);
        void CancelDocument(int purchaseOrderId);
    }
}
