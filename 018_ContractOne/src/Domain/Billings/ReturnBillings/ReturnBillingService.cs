/*
 * Returns billings by issuing SAP credit notes against their invoices. Each id is loaded through
 * IBillingService first. For each billing, the invoice found by its DocEntry is copied into a new
 * credit note, header and lines, with each line pointing back to its invoice line. The note is
 * added through the DI service, then a ReturnBilling row is stored and the billing is cancelled
 * through the legacy operations. A progress percentage is reported after each billing.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.SboDiApi;

namespace ContractOne.Domain.Billings.ReturnBillings;

/// <inheritdoc/>
public class ReturnBillingService : IReturnBillingService
{
    private readonly ISboDiService _sboDiService;
    private readonly IBillingService _billingService;
    private readonly IReturnBillingRepository _returnBillingRepository;
    private readonly IPercentageCalculator _percentageCalculator;
    private readonly IReturnBillingLegacyOperations _legacyOperations;
    private readonly ITransactionControl _transactionControl;
    private readonly IConnectedSapCompany _connectedSapCompany;
    private readonly IConnectedUser _connectedUser;

    public ReturnBillingService(
        ISboDiService sboDiService,
        IBillingService billingService,
        IReturnBillingRepository returnBillingRepository,
        IPercentageCalculator percentageCalculator,
        IReturnBillingLegacyOperations legacyOperations, 
        ITransactionControl transactionControl, 
        IConnectedSapCompany connectedSapCompany, 
        IConnectedUser connectedUser)
    {
        _sboDiService = sboDiService;
        _billingService = billingService;
        _returnBillingRepository = returnBillingRepository;
        _percentageCalculator = percentageCalculator;
        _legacyOperations = legacyOperations;
        _transactionControl = transactionControl;
        _connectedSapCompany = connectedSapCompany;
        _connectedUser = connectedUser;
    }

    public void CreateReturnBilling(
        IEnumerable<int> billingIds,
        Action<int> progressBarArgs)
    {
        // ToList runs every Get before any SAP work, so an unknown id throws
        // BillingNotFoundException before any credit note is created.
        var billings = billingIds.Select(_billingService.Get).ToList();

        // One company handle is fetched and reused for every billing.
        var company = GetCompany();
        var index = 0;
        foreach (var billing in billings)
        {
            CreateCreditNote(company, billing);
            RegisterReturnAndCancelBilling(billing);

            // The pre-increment reports the count already done. With 4 billings, the calculator
            // gets 1, 2, 3 and 4 of 4. A null callback is skipped.
            progressBarArgs?.Invoke(_percentageCalculator.CalcPercentageProcess(++index, billings.Count));
        }
    }

    private SAPbobsCOM.ICompany GetCompany() => 
        _transactionControl.Company<SAPbobsCOM.ICompany>(
            _connectedSapCompany, 
            _connectedUser,
            false);

    private void CreateCreditNote(
        SAPbobsCOM.ICompany company, 
        Billing billing)
    {
        // The source invoice is found by the DocEntry saved on the billing.
        var invoice = _sboDiService.GetByKey(
            company, 
            SAPbobsCOM.BoObjectTypes.oInvoices, billing.DocEntry);

        var creditNote = _sboDiService.CreateDocument(company, SAPbobsCOM.BoObjectTypes.oCreditNotes);

        FillHeader(creditNote, invoice);
        FillLines(creditNote, invoice);

        // The localized text is passed to AddDocument as its error message.
        _sboDiService.AddDocument(company, creditNote, "Erro ao criar pedido no SAP.".i18n());
    }

    private static void FillHeader(
        SAPbobsCOM.IDocuments creditNote, 
        SAPbobsCOM.IDocuments invoice)
    {
        creditNote.CardCode = invoice.CardCode;
        creditNote.CardName = invoice.CardName;
        // DocDate and TaxDate take the current local time, while the due date is copied from the
        // invoice.
        creditNote.DocDate = DateTime.Now;
        creditNote.DocDueDate = invoice.DocDueDate;
        creditNote.TaxDate = DateTime.Now;
        creditNote.Reference1 = invoice.Reference1;
        creditNote.Reference2 = invoice.Reference2;
        creditNote.SalesPersonCode = invoice.SalesPersonCode;
        creditNote.DiscountPercent = invoice.DiscountPercent;
        creditNote.DocCurrency = invoice.DocCurrency;
        creditNote.Project = invoice.Project;
        creditNote.PaymentGroupCode = invoice.PaymentGroupCode;
        creditNote.Comments = invoice.Comments;
        creditNote.Confirmed = invoice.Confirmed;
    }

    private void FillLines(SAPbobsCOM.IDocuments creditNote, SAPbobsCOM.IDocuments invoice)
    {
        var isFirstLine = true;

        for (var i = 0; i < invoice.Lines.Count; i++)
        {
            // A DI API document starts with one empty line, so Add is called only from the second
            // invoice line on.
            if (!isFirstLine)
                creditNote.Lines.Add();

            isFirstLine = false;

            // Reading the invoice line's fields below depends on selecting that line first.
            invoice.Lines.SetCurrentLine(i);
            // BaseType, BaseEntry and BaseLine tie this credit note line to the invoice line it
            // reverses.
            creditNote.Lines.BaseType = (int)SAPbobsCOM.BoObjectTypes.oInvoices;
            creditNote.Lines.BaseEntry = invoice.Lines.DocEntry;
            creditNote.Lines.BaseLine = invoice.Lines.LineNum;
            creditNote.Lines.ItemCode = invoice.Lines.ItemCode;
            creditNote.Lines.ItemDescription = invoice.Lines.ItemDescription;
            creditNote.Lines.Quantity = invoice.Lines.Quantity;
            creditNote.Lines.Price = invoice.Lines.Price;
            creditNote.Lines.UnitPrice = invoice.Lines.UnitPrice;
            creditNote.Lines.AccountCode = invoice.Lines.AccountCode;
            creditNote.Lines.Usage = invoice.Lines.Usage;
            creditNote.Lines.SalesPersonCode = invoice.Lines.SalesPersonCode;
            // Runs after the line fields are set, with the invoice line still current, so serial
            // and batch numbers match that line.
            _legacyOperations.AssignSerialAndBatchNumbers(creditNote, invoice.Lines);
        }
    }

    /// <summary>
    /// The return row takes the user name stored on the billing, not the connected user. It is
    /// added before the billing is cancelled for refund.
    /// </summary>
    private void RegisterReturnAndCancelBilling(Billing billing)
    {
        var returnBilling = new ReturnBilling
        {
            ContractId = billing.ContractId, 
            BillingId = billing.Id, 
            UserName = billing.UserName, 
            DocEntry = billing.DocEntry, 
            DocTotal = billing.DocTotal, 
            DateAdd = DateTime.Now
        };
        
        _returnBillingRepository.Add(returnBilling);
        _legacyOperations.CancelForRefund(billing.Id);
    }
}
