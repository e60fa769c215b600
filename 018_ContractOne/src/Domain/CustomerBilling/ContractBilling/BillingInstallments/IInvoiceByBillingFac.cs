/*
 * Factory contract that builds an invoice marketing document from a billing. The two creation
 * methods take the billing, the contract, the settings, a branch id and the calculation
 * parameters. The Set and Fill methods then add dates, user fields and a down payment to a
 * document that already exists, keyed by installment or measurement id.
 */
using ContractOne.Domain.Business_Sbo.MarketingDocuments;
using ContractOne.Domain.Contracts.Billings;
using ContractOne.Domain.Security.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments
{
    public interface IInvoiceByBillingFac
    {
        IMarketingDocument GetInvoiceFromBilling(Billing billing, Contracts.Contract contract, Setting setting, int bplId, IBillingCalcParams billCalcParams);
        IMarketingDocument CreateDocumentXmlFile(Billing billing, Contracts.Contract contract, Setting setting, int bplId, IBillingCalcParams billCalcParams);
        void SetInvoiceDates(IMarketingDocument document, Setting setting, int installmentId, IBillingCalcParams billCalcParams);
        void FillUserFields(IMarketingDocument document, Billing billing, Contracts.Contract contract, int measurementId);
        void SetDownPayment(IMarketingDocument document, int measurementId);
    }
}
