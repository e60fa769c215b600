/*
 * Declares shared steps for building an invoice from a SAPbobsCOM document. The steps are updating
 * remarks on that document through the company, creating a marketing document and its lines from
 * it, and filling user fields by contract and measurement id.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Settings;
using SAPbobsCOM;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;

public interface IInvoiceByDocumentSharedService
{
    void UpdateRemarks(ICompany company, IDocuments document, Setting setting, DateTime currentDate);

    IMarketingDocument CreateMarketingDocumentFromDocument(
        IDocuments document,
        Billing billing,
        Setting setting,
        int bplId,
        Contract contract);

    /// <summary>
    /// lineNum is passed by ref, so any change the implementation makes to the line counter is seen
    /// by the caller.
    /// </summary>
    List<IMarketingDocumentLine> CreateMarketingDocumentLinesFromDocument(
        IMarketingDocument marketingDocument,
        IDocuments document,
        Billing billing,
        Contract contract,
        Setting setting,
        ref int lineNum);

    /// <summary>
    /// Unlike the by-billing factory, this takes the contract as an id rather than as a Contract.
    /// </summary>
    void FillUserFields(IMarketingDocument document, Billing billing, int contractId, int measurementId);
}
