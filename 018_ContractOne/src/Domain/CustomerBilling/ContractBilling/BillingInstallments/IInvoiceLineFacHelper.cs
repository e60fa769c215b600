/*
 * Helper contract for building invoice lines. It supplies item description text, a project taken
 * from a contract line's product unit, and an adjusted quantity.
 */
using ContractOne.Domain.Business_Sbo.MarketingDocuments;
using ContractOne.Domain.Contracts;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments
{
    public interface IInvoiceLineFacHelper
    {
        string GetItemDescription(string itemName);
        void SetProjectFromProductUnit(IMarketingDocumentLine documentLine, ContractLine contractLine, bool availableProduct, string prjCode);
        decimal GetQuantity(decimal quantity);
    }
}
