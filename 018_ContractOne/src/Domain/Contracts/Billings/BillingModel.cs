/*
 * Maps a billing header to the IV_C1_Billing table and carries its lines, status and discount data
 * in memory. The integer BillingStatusId is the stored status, with BillingStatusEnum as a typed
 * view over it. CalcHeaderDiscPerc turns a header discount amount into a percentage of the net
 * total. BillingDocumentSboDto is a flat projection of a billing with its invoice and sales-order
 * document entries, as returned by billing queries.
 */
using ContractOne.Domain.Contracts.Billings.BillingLines;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Enums;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Contracts.Billings;

[Table(Name = "IV_C1_Billing")]
public class Billing
{
    /// <summary>
    /// Lines starts as an empty list so callers can Clear and Add without a null check. It carries
    /// no Column attribute, and BillingService stores the lines separately from the header.
    /// </summary>
    public Billing()
    {
        Lines = new List<BillingLine>();
    }

    public List<BillingLine> Lines { get; set; }

    #region Properties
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
    /// The property is UserCode, but the column it maps to is named User.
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

    [Column]
    public int Series { get; set; }

    [NotColumn]
    public BillingStatusEnum BillingStatusEnum { get => (BillingStatusEnum)BillingStatusId; set => BillingStatusId = (int)value; }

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
    public string Currency { get; set; }

    #endregion

    public void SetPaymentProvisioned()
    {
        BillingStatusEnum = BillingStatusEnum.PaymentProvisioned;
    }

    public bool IsStatusCanceled()
    {
        return BillingStatusEnum == BillingStatusEnum.Canceled;
    }

    /// <summary>
    /// A SalesOrderDocEntry of 0 counts as no sales order attached.
    /// </summary>
    internal bool HasSalesOrderAtached()
    {
        return SalesOrderDocEntry != 0;
    }

    /// <summary>
    /// Divides headerDisc by docTotal minus discountLineTotal, rounds to six decimals, then scales
    /// to a percent. For example, headerDisc 1, docTotal 4 and discountLineTotal 1 give 1/3 =
    /// 0.333333, which becomes 33.3333. A zero header discount returns 0 before dividing, but a
    /// nonzero discount with a zero net throws DivideByZeroException.
    /// </summary>
    public decimal CalcHeaderDiscPerc(decimal headerDisc, decimal discountLineTotal, decimal docTotal)
    {
        if (headerDisc == 0)
            return 0m;

        var net = docTotal - discountLineTotal;
        return Math.Round(headerDisc / net, 6) * 100;
    }
}

public class BillingDocumentSboDto
{
    public int Id { get; set; }
    public int ContractId { get; set; }
    public DateTime DateAdd { get; set; }
    public BillingStatusEnum BillingStatus { get; set; }
    public int InvoiceDocEntry { get; set; }
    public int SalesOrderDocEntry { get; set; }
    public bool FutureDeliveyInvoice { get; set; }
}
