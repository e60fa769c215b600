/*
 * Declares how invoice lines are built from the individual lines of a measurement apportionment.
 * SetInvoiceLine, SetLinesGrouped and SetLines take the whole document, while the other members
 * build or fill a single document line. The grouped path works on IGrouping of apportionment lines
 * keyed by object. The per-line path works on one apportionment line together with the billing
 * line and the rate.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;

public interface IInvoiceLineByMsrAppLineFac
{
    void SetInvoiceLine(
        IMarketingDocument document,
        MeasurementApportionment msrApp,
        Setting setting,
        Contract contract,
        BillingLine billingLine,
        decimal rate);

    void SetLinesGrouped(
        IMarketingDocument document,
        Setting setting,
        MeasurementApportionment msrApp,
        Contract contract,
        BillingLine billingLine,
        decimal rate);

    /// <summary>
    /// Returns a new document line for one group. Because the group key is typed object, any key
    /// the caller groups by fits.
    /// </summary>
    IMarketingDocumentLine SetLineByGroup(
        Setting setting,
        IGrouping<object, Billings.MeasurementApportionments.MeasurementApportionmentLines.MeasurementApportionmentLine> line,
        Contract contract,
        MeasurementApportionment msrApportionment);

    void SetLines(
        IMarketingDocument document,
        Setting setting,
        MeasurementApportionment msrApp,
        Contract contract,
        BillingLine billingLine,
        decimal rate);

    /// <summary>
    /// Per-line counterpart of SetLineByGroup: it returns a new document line and also receives the
    /// billing line and the rate.
    /// </summary>
    IMarketingDocumentLine CreateLine(
        Setting setting,
        MeasurementApportionmentLine line,
        Contract contract,
        MeasurementApportionment msrApp,
        BillingLine billingLine,
        decimal rate);

    /// <summary>
    /// Overload for groups: it takes only the grouped lines, with no contract, setting, billing
    /// line or rate.
    /// </summary>
    void SetValues(
        IMarketingDocumentLine documentLine,
        IGrouping<object, MeasurementApportionmentLine> msrAppLineGroup);

    void SetValues(
        IMarketingDocumentLine documentLine,
        MeasurementApportionmentLine line,
        Contract contract,
        Setting setting,
        BillingLine billingLine,
        decimal rate);

    /// <summary>
    /// Unlike SetFieldsByContractLine, this also receives the parent apportionment alongside the
    /// single line.
    /// </summary>
    void SetLine(
        IMarketingDocumentLine documentLine,
        Setting setting,
        MeasurementApportionmentLine line,
        Contract contract,
        MeasurementApportionment msrApp);

    void SetFieldsByContractLine(
        IMarketingDocumentLine documentLine,
        Setting setting,
        MeasurementApportionmentLine line,
        Contract contract);
}
