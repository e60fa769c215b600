/*
 * Declares line helpers: an item description from a name, a quantity mapping, and setting the
 * project on a document line from its contract line.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Contracts.ContractLines;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;

public interface IInvoiceLineFacHelper
{
    string GetItemDescription(string itemName);

    void SetProjectFromProductUnit(
        IMarketingDocumentLine documentLine,
        ContractLine contractLine,
        bool availableProduct,
        string prjCode);

    decimal GetQuantity(decimal quantity);
}
