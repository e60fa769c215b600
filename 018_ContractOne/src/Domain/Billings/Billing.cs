/*
 * Holds one billing header, mapped to the IV_C1_Billing table through LinqToDB attributes, plus
 * values that live only in memory while a billing is built or processed. BillingService fills it
 * from measurement apportionments, sets its totals and header discount percentage, and stores it
 * before its lines. The status is persisted as the integer BillingStatusId and read or written
 * through the BillingStatusEnum wrapper and the small status helpers.
 */
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Billings;

[Table(Name = "IV_C1_Billing")]
public class Billing
{
    /// <summary>
    /// Starts as an empty list, so creation code can append lines at once. It carries no Column
    /// attribute, and BillingService.FillLines replaces it with the lines stored under this
    /// billing's Id.
    /// </summary>
    public List<BillingLine> Lines { get; set; } = new();
    
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column]
    public int ContractId { get; set; }
    
    [Column]
    public DateTime DateAdd { get; set; }

    [Column]
    public string CardCode { get; set; }

    [Column]
    public string CardName { get; set; }

    /// <summary>
    /// Stored in a column named User, not UserCode.
    /// </summary>
    [Column(Name = "User")]
    public string UserCode { get; set; }

    [Column]
    public string UserName { get; set; }

    [Column]
    public int BillingStatusId { get; set; }

    [Column]
    public decimal DocTotal { get; set; }

    [Column]
    public int CompanyId { get; set; }

    [Column]
    public int DocEntry { get; set; }

    [Column]
    public DateTime DueDate { get; set; }

    [Column]
    public short SequenceCode { get; set; }

    [Column]
    public int SalesOrderDocEntry { get; set; }

    [Column]
    public string Comments { get; set; }

    [Column]
    public string RepresentativeCode { get; set; }

    [Column]
    public string RepresentativeName { get; set; }

    [Column]
    public bool FutureDeliveyInvoice { get; set; }

    [Column]
    public decimal DiscTotal { get; set; }
    
    [Column]
    public int TransId { get; set; }

    [Column]
    public string Account { get; set; }

    [Column]
    public decimal HeaderDisc { get; set; }

    [Column]
    public decimal HeaderDiscPerc { get; set; }

    #region
    
    [Column]
    public int Series { get; set; }
    
    [Column]
    public string DocCurrency { get; set; }

    [Column]
    public decimal Rate { get; set; }

    #endregion

    /// <summary>
    /// Reads and writes BillingStatusId directly, so setting the enum changes the persisted
    /// integer.
    /// </summary>
    [NotColumn]
    public BillingStatusEnum BillingStatusEnum
    {
        get => (BillingStatusEnum)BillingStatusId;
        set => BillingStatusId = (int)value;
    }

    [NotColumn]
    public string PaymentMethod { get; set; }

    [NotColumn]
    public string State1 { get; set; }

    [NotColumn]
    public string AlternateNumber { get; set; }

    [NotColumn]
    public BillingCalcParams BillCalcParams { get; set; }

    [NotColumn]
    public PreInvoiceStatusEnum PreInvoiceStatus { get; private set; }

    [NotColumn]

    public string U_TX_Just { get; set; }

    [NotColumn]
    public int DefaultReasonIdToCancelInMemory { get; set; }

    [NotColumn]
    public string? Currency { get; set; }

    [NotColumn]
    public int MeasurementApportionmentId { get; set; }

    public void SetWaitingBilling() => BillingStatusEnum = BillingStatusEnum.WaitingBilling;
   
    public void SetPaymentProvisioned() => BillingStatusEnum = BillingStatusEnum.PaymentProvisioned;

    public bool IsStatusPaymentProvisioned() => BillingStatusEnum == BillingStatusEnum.PaymentProvisioned;

    public bool IsStatusCanceled() => BillingStatusEnum == BillingStatusEnum.Canceled;

    /// <summary>
    /// A SalesOrderDocEntry of 0 means no sales order is linked.
    /// </summary>
    internal bool HasSalesOrderAtached() => SalesOrderDocEntry != 0;

    /// <summary>
    /// Gives the header discount as a percentage of the total left after line discounts, rounded to
    /// six places before multiplying by 100. Example: headerDisc 10, discountLineTotal 10 and
    /// docTotal 110 give 10 / 100 = 0.1, so the result is 10. A zero headerDisc returns 0 before
    /// the division.
    /// </summary>
    public decimal CalcHeaderDiscPerc(decimal headerDisc, decimal discountLineTotal, decimal docTotal)
    {
        if (headerDisc == 0) return 0;
        
        // When headerDisc is nonzero, docTotal must differ from discountLineTotal, or the decimal
        // division below throws.
        var value = docTotal - discountLineTotal;
        
        return Math.Round(headerDisc / value, 6) * 100;
    }
}
