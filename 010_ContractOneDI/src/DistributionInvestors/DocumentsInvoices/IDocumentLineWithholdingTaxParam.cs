/*
 * Declares one withholding tax entry for a document line: its line id, code and amount.
 */
using System;

namespace ContractOne.DI.DistributionInvestors.DocumentsInvoices
{
    public interface IDocumentLineWithholdingTaxParam
    {
        int LineId { get; set; }
        String WtCode { get; set; }
        decimal WtAmount { get; set; }
    }
}
