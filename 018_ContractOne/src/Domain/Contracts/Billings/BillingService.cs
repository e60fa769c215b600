/*
 * Coordinates billing reads and writes and builds a billing from a measurement apportionment.
 * Queries are checked against the Get rule set of the filter validator before they reach the
 * repository. Creation runs FillByMsrApportionment, which copies header data and sets the status
 * to PaymentProvisioned, and then AddBillingLine, which appends one line made by the line service.
 * Add later stores the header and then every line.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts.Billings.BillingLines;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using FluentValidation;

namespace ContractOne.Domain.Contracts.Billings;

public class BillingService : IBillingService
{
    private readonly IBillingRepository _billingRepository;
    private readonly IBillingLineService _billingLineService;
    private readonly IValidator<BillingFilter> _billigFilterValidator;


    public BillingService(IBillingRepository billingRepository, IBillingLineService billingLineService, IValidator<BillingFilter> billigFilterValidator)
    {
        _billingRepository = billingRepository;
        _billingLineService = billingLineService;
        _billigFilterValidator = billigFilterValidator;
    }

    public Billing Get(int id)
    {
        return _billingRepository.Get(id);
    }

    public List<BillingDocumentSboDto> GetBillingDtos(BillingFilter filter)
    {
        _billigFilterValidator.ValidateAndThrowIfNeeded(filter, ApplyTo.Get);

        return _billingRepository.GetBillingDtos(filter);
    }

    /// <summary>
    /// Lists every BillingStatusEnum member as a code and name pair, in the order Enum.GetValues
    /// returns them, which is by underlying value.
    /// </summary>
    public List<EnumResult> GetBillingStatusEnumList()
    {
        return Enum.GetValues(typeof(BillingStatusEnum))
                    .Cast<BillingStatusEnum>()
                    .Select(c => new EnumResult() { Code = (int)c, Name = c.ToString() })
                    .ToList();
    }

    /// <summary>
    /// The header is added first so that billing.Id, an identity column, can be copied into each
    /// line's BillingId before that line is stored. Update, by contrast, writes only the header and
    /// leaves the lines untouched.
    /// </summary>
    public void Add(Billing billing)
    {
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

    public Billing CreateBillingByMsrApportionment(MeasurementApportionment measurementApportionment, short seqCode, DateTime serverDate, string userName)
    {
        Billing billing = new Billing();

        FillByMsrApportionment(billing, measurementApportionment, seqCode, 0);
        billing.UserName = userName;
        billing.DateAdd = serverDate;

        // Recomputes the percentage from the totals just copied, overwriting the HeaderDiscPerc
        // that FillByMsrApportionment took from the apportionment.
        billing.HeaderDiscPerc = billing.CalcHeaderDiscPerc(billing.HeaderDisc, billing.DiscTotal, billing.DocTotal);

        AddBillingLine(billing, measurementApportionment, serverDate);

        return billing;
    }

    public void FillByMsrApportionment(Billing billing, MeasurementApportionment measurementApportionment, short seqCode, int series)
    {
        // Clearing first keeps a reused billing from holding lines left by an earlier fill.
        // UserName and DateAdd are left for the caller to set.
        billing.Lines.Clear();
        billing.SequenceCode = seqCode;
        billing.Series = series;
        billing.CardCode = measurementApportionment.CardCode;
        billing.CardName = measurementApportionment.CardName;
        billing.DocTotal = measurementApportionment.DocTotal;
        billing.DiscTotal = measurementApportionment.DiscTotal;
        billing.HeaderDisc = measurementApportionment.HeaderDisc;
        billing.HeaderDiscPerc = measurementApportionment.HeaderDiscPerc;
        billing.CompanyId = measurementApportionment.CompanyId;
        // Only the date part of the due date is kept.
        billing.DueDate = measurementApportionment.DueDate.Date;
        billing.SalesOrderDocEntry = measurementApportionment.SalesOrderDocEntry;
        billing.ContractId = measurementApportionment.ContractId;
        billing.Comments = measurementApportionment.Comments;
        billing.TransId = measurementApportionment.TransId;
        billing.Account = measurementApportionment.Account;
        billing.FutureDeliveyInvoice = measurementApportionment.FutureDeliveyInvoice;
        billing.Currency = measurementApportionment.Currency;
        billing.SetPaymentProvisioned();
    }

    public void AddBillingLine(Billing billing, MeasurementApportionment measurementApportionment, DateTime serverDate)
    {
        // Runs before the copy so the new line reflects whatever state SetHeaderAndFooter leaves
        // on the apportionment.
        measurementApportionment.SetHeaderAndFooter(serverDate);

        BillingLine newBillingLine = _billingLineService.CreateBillingLineByMeasurementApportionment(measurementApportionment);
        newBillingLine.DateAdd = serverDate;
        billing.Lines.Add(newBillingLine);
    }
}
