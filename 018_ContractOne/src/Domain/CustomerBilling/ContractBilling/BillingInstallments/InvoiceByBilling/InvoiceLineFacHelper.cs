/*
 * Stateless helpers used while building invoice lines: shortening item descriptions, choosing a
 * line's project code, and raising quantities below one to one.
 */
using System;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Contracts.ContractLines;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;

public class InvoiceLineFacHelper : IInvoiceLineFacHelper
{
    public string GetItemDescription(string itemName)
    {
        // Names longer than 100 characters are cut to their first 99. A name of exactly 100 is
        // kept, so a 150-character name becomes 99. itemName must not be null.
        return itemName.Length > 100 ? itemName.Substring(0, 99) : itemName;
    }

    public void SetProjectFromProductUnit(IMarketingDocumentLine documentLine, ContractLine contractLine, bool availableProduct, string prjCode)
    {
        if (!availableProduct || String.IsNullOrEmpty(prjCode)) documentLine.ProjectCode = contractLine.PrjCode;
        else documentLine.ProjectCode = prjCode;
    }

    public decimal GetQuantity(decimal quantity)
    {
        // 0.4 returns 1 and 2.5 returns 2.5.
        return quantity < Decimal.One ? Decimal.One : quantity;
    }
}
