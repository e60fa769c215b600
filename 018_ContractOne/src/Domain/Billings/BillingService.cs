/*
 * Builds, loads and stores billings, and links a billing to an SAP invoice. The creation methods
 * copy header data from one or more measurement apportionments, set the totals and header discount
 * percentage, stamp the user and server date, set WaitingBilling, and append one line per
 * apportionment. All of this happens in memory until Add inserts the header and then each line
 * under the header's Id. ChangeDocEntry checks the billing's status and its link to a sales order,
 * then looks the invoice up through the DI API before saving the new DocEntry.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.Exceptions;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.SboDiApi;

namespace ContractOne.Domain.Billings;

/// <inheritdoc/>
public class BillingService : IBillingService
{
    private readonly ISboDiService _sboDiService;
    private readonly IConnectedUser _connectedUser;
    private readonly IBillingRepository _billingRepository;
    private readonly IBillingLineService _billingLineService;
    private readonly ITransactionControl _transactionControl;
    private readonly IConnectedSapCompany _connectedSapCompany;

    public BillingService(
        ISboDiService sboDiService,
        IConnectedUser connectedUser,
        IBillingRepository billingRepository,
        IBillingLineService billingLineService,
        ITransactionControl transactionControl, 
        IConnectedSapCompany connectedSapCompany)
    {
        _sboDiService = sboDiService;
        _connectedUser = connectedUser;
        _billingRepository = billingRepository;
        _billingLineService = billingLineService;
        _transactionControl = transactionControl;
        _connectedSapCompany = connectedSapCompany;
    }

    /// <summary>
    /// Throws BillingNotFoundException instead of returning null, so callers never get a null
    /// billing.
    /// </summary>
    public Billing Get(int id)
    {
        var billing = _billingRepository.Get(id);

        if (billing == null)
            throw new BillingNotFoundException(id);

        return billing;
    }

    public List<Billing> GetWaitingBilling(IEnumerable<int> ids)
    {
        return _billingRepository.GetWaitingBilling(ids);
    }

    public void Add(Billing billing)
    {
        // On insert, UserCode is taken from the connected user.
        billing.UserCode = _connectedUser.UserName;
        // The header goes in first because the loop below reads billing.Id and gives it to each
        // line as BillingId.
        _billingRepository.Add(billing);

        foreach (var item in billing.Lines)
        {
            item.BillingId = billing.Id;
            _billingLineService.Add(item);
        }
    }

    public void Update(Billing billing)
    {
        _billingRepository.Update(billing);
    }

    /// <summary>
    /// Single-apportionment variant: totals are copied directly from the apportionment. Currency is
    /// set only here, not in the overload that takes several apportionments.
    /// </summary>
    public Billing CreateBillingByMsrApportionment(
        MeasurementApportionment measurementApportionment,
        short seqCode,
        DateTime serverDate,
        bool futureDeliveyInvoice)
    {
        var billing = CreateDefaultBillingByMeasurementApportionment(measurementApportionment, seqCode, futureDeliveyInvoice);
        billing.MeasurementApportionmentId = measurementApportionment.Id;
        billing.Currency = measurementApportionment.Currency;
        billing.DocTotal = measurementApportionment.DocTotal;
        billing.DiscTotal = measurementApportionment.DiscTotal;
        billing.HeaderDisc = measurementApportionment.HeaderDisc;
        billing.HeaderDiscPerc = billing.CalcHeaderDiscPerc(billing.HeaderDisc, billing.DiscTotal, billing.DocTotal);
        billing.UserName = _connectedUser.UserName;
        billing.DateAdd = serverDate;
        billing.SetWaitingBilling();
        AddBillingLine(billing, measurementApportionment, serverDate);

        return billing;
    }

    /// <summary>
    /// The header fields come from the first apportionment, and the totals are summed over all of
    /// them. Example: DocTotal 100 and 50, DiscTotal 0 and HeaderDisc 15 give a HeaderDiscPerc of
    /// 15 / 150 × 100 = 10. An empty sequence gives null here, and the header copy fails on it, so
    /// at least one item is needed.
    /// </summary>
    public Billing CreateBillingByMsrApportionment(
        IEnumerable<MeasurementApportionment> measurementApportionments, 
        short seqCode, 
        DateTime serverDate, 
        bool futureDeliveyInvoice)
    {
        var measurementApportionment = measurementApportionments.FirstOrDefault();
        
        var billing = CreateDefaultBillingByMeasurementApportionment(measurementApportionment, seqCode, futureDeliveyInvoice);
        
        var docTotal = measurementApportionments.Sum(c => c.DocTotal);
        var discTotal = measurementApportionments.Sum(c => c.DiscTotal);
        var headerDisc = measurementApportionments.Sum(c => c.HeaderDisc);
        
        var headerDiscPerc = billing.CalcHeaderDiscPerc(headerDisc, discTotal, docTotal);
        
        billing.DocTotal = docTotal;
        billing.DiscTotal = discTotal;
        billing.HeaderDisc = headerDisc;
        billing.HeaderDiscPerc = headerDiscPerc;
        
        billing.UserName = _connectedUser.UserName;
        billing.DateAdd = serverDate;
        billing.SetWaitingBilling();
        AddBillingLine(measurementApportionments, billing, serverDate);

        return billing;
    }

    /// <summary>
    /// Copies only the shared header fields. Series is set to 0, DueDate keeps only the date part,
    /// and totals, user, date and status are left for the callers.
    /// </summary>
    public Billing CreateDefaultBillingByMeasurementApportionment(
        MeasurementApportionment measurementApportionment,
        short seqCode,
        bool futureDeliveyInvoice)
    {
        var billing = new Billing();
        billing.MeasurementApportionmentId = measurementApportionment.Id;
        billing.SequenceCode = seqCode;
        billing.Series = 0;
        billing.CardCode = measurementApportionment.CardCode;
        billing.CardName = measurementApportionment.CardName;
        billing.CompanyId = measurementApportionment.CompanyId;
        billing.DueDate = measurementApportionment.DueDate.Date;
        billing.SalesOrderDocEntry = measurementApportionment.SalesOrderDocEntry;
        billing.ContractId = measurementApportionment.ContractId;
        billing.Comments = measurementApportionment.Comments;
        billing.TransId = measurementApportionment.TransId;
        billing.Account = measurementApportionment.Account;
        billing.FutureDeliveyInvoice = futureDeliveyInvoice;

        return billing;
    }

    public void AddBillingLine(
        Billing billing,
        MeasurementApportionment measurementApportionment,
        DateTime serverDate)
    {
        // The apportionment is updated with the server date before the line is built from it, so
        // the line sees the updated values.
        measurementApportionment.SetHeaderAndFooter(serverDate);
        var line = _billingLineService.CreateBillingLineByMeasurementApportionment(measurementApportionment);
        line.DateAdd = serverDate;
        billing.Lines.Add(line);
    }

    /// <summary>
    /// Each item's line is appended before its AssertBillingAllowed check runs. If a check throws,
    /// the loop stops with the earlier lines already on the in-memory billing.
    /// </summary>
    public void AddBillingLine(
        IEnumerable<MeasurementApportionment> measurementApportionments,
        Billing billing,
        DateTime serverDate)
    {
        foreach (var item in measurementApportionments)
        {
            AddBillingLine(billing, item, serverDate);
            item.AssertBillingAllowed();
        }
    }

    /// <summary>
    /// Replaces any lines held in memory with those stored for billing.Id.
    /// </summary>
    public void FillLines(Billing billing)
    {
        billing.Lines = _billingLineService.GetByBillingId(billing.Id);
    }

    /// <summary>
    /// Allowed only for a PaymentProvisioned billing that has no sales order; either failed
    /// condition throws its own exception.
    /// </summary>
    public void ChangeDocEntry(int billingId, int docEntry)
    {
        var billing = Get(billingId);

        if (!billing.IsStatusPaymentProvisioned())
            throw new BillingCannotChangeDocEntryException();

        if (billing.HasSalesOrderAtached())
            throw new InvoiceModificationNotAllowedException();

        var company = _transactionControl.Company<SAPbobsCOM.ICompany>(
            _connectedSapCompany,
            _connectedUser);

        var invoice = _sboDiService.CreateDocument(
            company, 
            SAPbobsCOM.BoObjectTypes.oInvoices);

        // If the DI API finds no invoice with that key, nothing changes and no error is raised.
        if (_sboDiService.GetByKey(invoice, docEntry))
        {
            billing.DocEntry = docEntry;
            _billingRepository.Update(billing);
        }
    }
}
