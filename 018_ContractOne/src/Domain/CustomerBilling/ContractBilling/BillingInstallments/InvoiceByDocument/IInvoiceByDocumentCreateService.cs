/*
 * Declares one method that returns a marketing document for a billing, contract, setting, bplId
 * and calculation parameters. The group variant and the by-billing factory use the same parameter
 * list.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;

public interface IInvoiceByDocumentCreateService
{
    IMarketingDocument GetInvoiceFromDocument(
        Billing billing,
        Contract contract,
        Setting setting,
        int bplId,
        IBillingCalcParams billCalcParams);
}
