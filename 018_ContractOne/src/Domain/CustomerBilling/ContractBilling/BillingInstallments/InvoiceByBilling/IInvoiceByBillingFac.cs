/*
 * Declares a factory that turns a billing and its contract into a marketing document.
 * GetInvoiceFromBilling and CreateDocumentXmlFile take identical parameters and both return a
 * document, so only their implementations tell them apart. FillUserFields takes an existing
 * document plus the billing, the contract and a measurement id.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;

public interface IInvoiceByBillingFac
{
    IMarketingDocument GetInvoiceFromBilling(
        Billing billing,
        Contract contract,
        Setting setting,
        int bplId,
        IBillingCalcParams billCalcParams);

    IMarketingDocument CreateDocumentXmlFile(
        Billing billing,
        Contract contract,
        Setting setting,
        int bplId,
        IBillingCalcParams billCalcParams);

    void FillUserFields(IMarketingDocument document, Billing billing, Contract contract, int measurementId);
}
