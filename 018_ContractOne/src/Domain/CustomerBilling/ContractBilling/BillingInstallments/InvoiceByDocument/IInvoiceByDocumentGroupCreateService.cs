/*
 * Declares the grouped counterpart of the by-document create service. Its GetInvoiceFromDocument
 * signature is identical, so the call site only changes by which interface it holds.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;

public interface IInvoiceByDocumentGroupCreateService
{
    IMarketingDocument GetInvoiceFromDocument(
        Billing billing,
        Contract contract,
        Setting setting,
        int bplId,
        IBillingCalcParams billCalcParams);
}
