/*
 * Declares the contract for beneficiary provision invoices. It covers querying them by filter and
 * date type, by id or by beneficiary provision id, and building a marketing document from a
 * BeneficiaryProvisionDocMarketing and adding it. It also covers recording, updating and
 * cancelling the invoice record, and cancelling a purchase invoice document by id.
 */
using System.Collections.Generic;
using ContractOne.Common.Sbo;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.Common.Sbo.MarketingDocuments;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services
{
    public interface IBeneficiaryProvisionInvoiceService
    {
        /// <summary>
        /// dateType is taken as a separate string even though IProvisionFilter also carries a
        /// DateType property, so the two values can differ at a call site.
        /// </summary>
        List<ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDocMarketing> GetProvisionInvoices(IProvisionFilter filters, string dateType);

        BeneficiaryProvisions.BeneficiaryProvisionInvoice Get(int id);
        List<BeneficiaryProvisions.BeneficiaryProvisionInvoice> GetByBeneficiaryProvisionId(int beneficiaryProvisionId);

        ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocument CreateDocumentXmlFile(BeneficiaryDistributions.BeneficiaryProvisionDocMarketing docSbo, IProvisionParam provisionParam);

        int AddDocument(IMarketingDocument marketingDocument);

        /// <summary>
        /// Marked Obsolete. The docEntry it takes is an int, the same type that AddDocument
        /// returns.
        /// </summary>
        [System.Obsolete("Remover depois que acesso sql server retornar funcionar.")]
        ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvisionInvoice CreateProvisionInvoice(ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDocMarketing docMarketing, IProvisionParam provisionParams, int docEntry);
        int Add(BeneficiaryProvisions.BeneficiaryProvisionInvoice beneficiaryProvisionInvoice);
        void Update(BeneficiaryProvisions.BeneficiaryProvisionInvoice beneficiaryProvisionInvoice);
        void CancelProvisionInvoice(BeneficiaryProvisions.BeneficiaryProvisionInvoice invoice);

        void CancelDocument(int purchaseInvoiceId, bool cancelOnDocDate);
    }
}
