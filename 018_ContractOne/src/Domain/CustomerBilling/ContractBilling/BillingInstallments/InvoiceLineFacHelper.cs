/*
 * Small rules shared by invoice-line builders: trimming item descriptions, choosing the project
 * code and raising quantities to at least one.
 */
using ContractOne.Domain.Business_Sbo.MarketingDocuments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;

public class InvoiceLineFacHelper : IInvoiceLineFacHelper
{
    public string GetItemDescription(string itemName)
    {
        const int textMaximumLength = 100;

        // Names up to 100 characters pass through unchanged, and longer ones keep only their first
        // 99 characters, so a 150-character name becomes 99 characters.
        if (itemName.Length <= textMaximumLength)
        {
            return itemName;
        }

        return itemName[..(textMaximumLength - 1)];
    }

    public void SetProjectFromProductUnit(IMarketingDocumentLine documentLine, ContractLine contractLine, bool availableProduct, string prjCode)
    {
        if (!availableProduct || string.IsNullOrEmpty(prjCode))
        {
            documentLine.ProjectCode = contractLine.PrjCode;
            return;
        }
        
        documentLine.ProjectCode = prjCode;
    }

    public decimal GetQuantity(decimal quantity)
    {
        // Any quantity below 1, such as 0 or 0.25, becomes 1.
        if (quantity < 1)
        {
            return 1;
        }

        return quantity;
    }
}
