/*
 * Declares helpers that set dates and the down payment on a marketing document, driven by billing
 * calculation parameters and the setting.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;

public interface IInvoiceProvisionHelper
{
    /// <summary>
    /// This is the only setter here that returns a bool, so callers get a result they can branch
    /// on.
    /// </summary>
    bool SetDocDateAndTaxDate(IMarketingDocument marketingDocument, IBillingCalcParams billingCalcParams);

    void SetInvoiceDates(
        IMarketingDocument document,
        Setting setting,
        int installmentId,
        IBillingCalcParams billCalcParams
    );

    void SetDownPayment(IMarketingDocument document, int measurementId);
}
