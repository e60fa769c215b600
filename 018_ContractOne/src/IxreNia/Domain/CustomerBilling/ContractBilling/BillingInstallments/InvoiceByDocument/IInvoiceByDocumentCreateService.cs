using IxreNia.Common.Sbo.MarketingDocuments;
using IxreNia.Domain.Billings;
using IxreNia.Domain.Contracts;
using IxreNia.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using IxreNia.Domain.Settings;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;

/// <summary>
/// Builds an invoice from an existing SAP document instead of from the billing lines.
/// </summary>
public interface IInvoiceByDocumentCreateService
{
    IMarketingDocument GetInvoiceFromDocument(
        Billing billing,
        Contract contract,
        Setting setting,
        int bplId,
        IBillingCalcParams billCalcParams);
}
