using IxreNia.Common.Sbo.MarketingDocuments;
using IxreNia.Domain.Billings;
using IxreNia.Domain.Contracts;
using IxreNia.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using IxreNia.Domain.Settings;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;

/// <summary>
/// Grouped variant of invoice-from-document, with the same signature as the single one.
/// </summary>
public interface IInvoiceByDocumentGroupCreateService
{
    IMarketingDocument GetInvoiceFromDocument(
        Billing billing,
        Contract contract,
        Setting setting,
        int bplId,
        IBillingCalcParams billCalcParams);
}
