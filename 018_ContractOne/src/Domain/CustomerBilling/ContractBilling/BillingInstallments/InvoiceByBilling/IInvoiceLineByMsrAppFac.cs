/*
 * Declares how one invoice line is built from a whole measurement apportionment. SetInvoiceLine
 * works on the document, while SetValues, SetLine and SetFieldsByContractLine each work on a
 * single document line.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;

public interface IInvoiceLineByMsrAppFac
{
    void SetInvoiceLine(
        IMarketingDocument document,
        MeasurementApportionment msrApp,
        Setting setting,
        Contract contract,
        BillingLine billingLine,
        decimal rate);

    /// <summary>
    /// This is the only line-level step that receives the billing line and the rate.
    /// </summary>
    void SetValues(
        IMarketingDocumentLine documentLine,
        MeasurementApportionment msrApp,
        Contract contract,
        Setting setting,
        BillingLine billingLine,
        decimal rate);

    /// <summary>
    /// SetLine and SetFieldsByContractLine share one signature, with the setting placed before the
    /// apportionment.
    /// </summary>
    void SetLine(
        IMarketingDocumentLine documentLine,
        Setting setting,
        MeasurementApportionment msrApp,
        Contract contract);

    void SetFieldsByContractLine(
        IMarketingDocumentLine documentLine,
        Setting setting,
        MeasurementApportionment msrApp,
        Contract contract);
}
