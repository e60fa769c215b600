/*
 * Holds one apportioned share of a measurement, mapped to a database table through LinqToDB
 * attributes, together with its lines and its billing state. Integer columns such as StatusId,
 * BillingType and PreInvoiceStatusId are the stored form, and the NotColumn enum properties cast
 * to and from them. The Is, Set and Assert helpers read and change state only through those enums.
 * RecalcTotal derives the totals from Lines, SetHeaderDiscInValueProvision then lowers
 * ValueProvision by the header discount, and AssertBillingAllowed guards billing by status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements.MeasurementLines;
using LinqToDB.Mapping;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Sbo.Items;

namespace ContractOne.Domain.Billings.MeasurementApportionments;

[Table("IV_C1_MeasurementApportionment")]
public class MeasurementApportionment
{
    /// <summary>
    /// Header and Footer are text templates whose placeholders SetHeaderAndFooter fills in; both
    /// start as empty strings.
    /// </summary>
    [Column]
    public string Header { get; set; } = string.Empty;

    [Column]
    public string Footer { get; set; } = string.Empty;

    /// <summary>
    /// A new instance always starts in WaitingRelease, and Lines is non-null, so RecalcTotal can
    /// sum it before any lines are loaded.
    /// </summary>
    public MeasurementApportionment()
    {
        SetStatusWaitingRelease();
        Lines = new List<MeasurementApportionmentLine>();
    }

    /// <summary>
    /// The service's FillLines loads this separately by Id; RecalcTotal sums over it.
    /// </summary>
    public List<MeasurementApportionmentLine> Lines { get; set; }

    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column]
    public int MeasurementId { get; set; }

    /// <summary>
    /// Stored status code, read and written through StatusEnum, which casts in both directions
    /// without checking that the number is a defined member.
    /// </summary>
    [Column]
    public int StatusId { get; set; }

    [Column]
    public int ContractId { get; set; }

    [Column]
    public int CompanyId { get; set; }

    [Column]
    public string CardCode { get; set; }

    [Column]
    public string CardName { get; set; }

    [Column]
    public string ItemCode { get; set; }

    [Column]
    public string ItemName { get; set; }

    [Column]
    public int DocEntry { get; set; }

    [Column]
    public int SalesOrderDocEntry { get; set; }

    [Column]
    public DateTime DateAdd { get; set; }

    [Column]
    public string User { get; set; }

    [Column]
    public string UserName { get; set; }

    [Column]
    public decimal Quantity { get; set; }

    [Column]
    public decimal PriceUnit { get; set; }

    [Column]
    public decimal DocTotal { get; set; }

    /// <summary>
    /// Amount after discounts: RecalcTotal sets it to DocTotal minus DiscTotal, and
    /// SetHeaderDiscInValueProvision lowers it by HeaderDisc.
    /// </summary>
    [Column]
    public decimal ValueProvision { get; set; }

    [Column]
    public DateTime DueDate { get; set; }

    [Column]
    public int InstallmentId { get; set; }

    [Column]
    public int InstallmentSequence { get; set; }

    [Column]
    public int ContractLineId { get; set; }

    [Column]
    public int MeasurementLineId { get; set; }

    [Column]
    public string Comments { get; set; }

    [Column]
    public int BillingId { get; set; }

    [Column]
    public int UsageId { get; set; }

    [Column]
    public string RepresentativeCode { get; set; }

    [Column]
    public string RepresentativeName { get; set; }

    [Column]
    public int PreInvoiceStatusId { get; set; }

    [Column]
    public decimal DiscPercent { get; set; }

    [Column]
    public decimal DiscTotal { get; set; }

    [Column]
    public decimal GrossUpPercent { get; set; }

    [Column]
    public decimal GrossUpValue { get; set; }

    [Column]
    public bool UseGrossUp { get; set; }

    [Column]
    public decimal ValueProvisionBeforeGrossUp { get; set; }

    [Column]
    public int TransId { get; set; }

    [Column]
    public string Account { get; set; }
        
    [Column]
    public string WhsCode { get; set; }
        
    [Column]
    public int BillingType { get; set; }
        
    [Column]
    public decimal HeaderDiscPerc { get; set; }

    [Column]
    public decimal HeaderDisc { get; set; }
    
    [NotColumn]
    public MeasurementApportionmentStatusEnum StatusEnum
    {
        get => (MeasurementApportionmentStatusEnum) StatusId;
        set => StatusId = (int) value;
    }

    [NotColumn]
    public BillingTypeEnum BillingTypeEnum
    {
        get => (BillingTypeEnum) BillingType;
        set => BillingType = (int) value;
    }
    
    [NotColumn]
    public PreInvoiceStatusEnum PreInvoiceStatusEnum
    {
        get => (PreInvoiceStatusEnum) PreInvoiceStatusId;
        set => PreInvoiceStatusId = (int) value;
    }

    /// <summary>
    /// NotColumn values such as this one are not persisted, so they hold only what was set in
    /// memory and are absent after a reload.
    /// </summary>
    [NotColumn]
    public string Currency { get; set; }

    [NotColumn]
    public bool GenerateSalesOrderToOwner { get; set; }

    /// <summary>
    /// Taken from the contract's classification (future delivery invoice) and carried to the billing.
    /// </summary>
    [NotColumn]
    public bool FutureDeliveyInvoice { get; set; }

    [NotColumn]
    public string PrjCode { get; set; }
    
    [NotColumn]
    public int Series { get; set; }
    
    [NotColumn]
    public string PaymentMethod { get; set; }
    
    [NotColumn]
    public int OrderNumber { get; set; }
    
    [NotColumn]
    public string State1 { get; set; }
    
    [NotColumn]
    public string AlternateNumber { get; set; }
    
    [NotColumn]
    public string U_TX_Just { get; set; } 
    
    [NotColumn]
    public int DefaultReasonIdToCancelInMemory { get; set; }

    public bool IsWaitingRelease()
    {
        return StatusEnum == MeasurementApportionmentStatusEnum.WaitingRelease;
    }

    public bool IsAllowedToBilling()
    {
        return StatusEnum == MeasurementApportionmentStatusEnum.BillingAllowed;
    }

    [NotColumn]
    public bool IsCanceled => StatusEnum == MeasurementApportionmentStatusEnum.Canceled;

    public bool IsProvisioningPayment()
    {
        return StatusEnum == MeasurementApportionmentStatusEnum.PaymentProvisioned;
    }

    public bool IsPreInvoiceStatusPending()
    {
        return PreInvoiceStatusEnum.Pending == PreInvoiceStatusEnum;
    }

    public bool IsPreInvoiceStatusApproved()
    {
        return PreInvoiceStatusEnum.Approved == PreInvoiceStatusEnum;
    }

    public bool IsPreInvoiceStatusDisapproved()
    {
        return PreInvoiceStatusEnum.Disapproved == PreInvoiceStatusEnum;
    }

    public bool SalesOrderIsClosed()
    {
        return PreInvoiceStatusEnum.Closed == PreInvoiceStatusEnum;
    }

    public bool SalesOrderIsCanceled()
    {
        return PreInvoiceStatusEnum.Canceled == PreInvoiceStatusEnum;
    }

    /// <summary>
    /// True while the pre-invoice still needs approval, meaning it is pending or was disapproved;
    /// approved, closed and canceled return false.
    /// </summary>
    public bool CheckApproval()
    {
        return IsPreInvoiceStatusPending() || IsPreInvoiceStatusDisapproved();
    }

    public void SetPreInvoiceStatusApproved()
    {
        PreInvoiceStatusEnum = PreInvoiceStatusEnum.Approved;
    }

    public void SetStatusSalesOrderCanceled()
    {
        PreInvoiceStatusEnum = PreInvoiceStatusEnum.Canceled;
    }

    public void SetStatusSalesOrderClosed()
    {
        PreInvoiceStatusEnum = PreInvoiceStatusEnum.Closed;
    }
    
    public bool IsBillingMeasurement()
    {
        return BillingTypeEnum.Measurement == BillingTypeEnum;
    }

    public void SetStatusWaitingRelease()
    {
        StatusEnum = MeasurementApportionmentStatusEnum.WaitingRelease;
    }

    public void SetStatusPaymentProvisioned()
    {
        StatusEnum = MeasurementApportionmentStatusEnum.PaymentProvisioned;
    }

    public void SetStatusBillingAllowed()
    {
        StatusEnum = MeasurementApportionmentStatusEnum.BillingAllowed;
    }

    /// <summary>
    /// A SalesOrderDocEntry of zero means no sales order is attached.
    /// </summary>
    public bool HasSalesOrderAtached()
    {
        return SalesOrderDocEntry != 0;
    }

    /// <summary>
    /// Marks the apportionment PaymentProvisioned and links it to the billing, so the billing's Id
    /// must already be assigned.
    /// </summary>
    public void SetBilled(Billing billing)
    {
        SetStatusPaymentProvisioned();
        BillingId = billing.Id;
    }

    public void SetDocEntry(Billing billing)
    {
        DocEntry = billing.DocEntry;
    }

    /// <summary>
    /// Example: line totals 100 and 50 with discounts 10 and 5 give DocTotal 150, DiscTotal 15 and
    /// ValueProvision 135; this overwrites any header discount taken earlier.
    /// </summary>
    public void RecalcTotal()
    {
        DocTotal = Lines.Sum(c => c.LineTotal);
        DiscTotal = Lines.Sum(c => c.DiscValue);
        ValueProvision = DocTotal - DiscTotal;
    }

    /// <summary>
    /// Example: DocTotal 300 and PriceUnit 75 give 4. A zero or negative price returns 1, so there
    /// is no division by zero.
    /// </summary>
    public decimal CalcQuantity()
    {
        return PriceUnit > decimal.Zero ? DocTotal / PriceUnit : decimal.One;
    }

    /// <summary>
    /// Each call subtracts HeaderDisc again, so two calls without a RecalcTotal between them take
    /// the discount twice.
    /// </summary>
    public void SetHeaderDiscInValueProvision()
    {
        ValueProvision -= HeaderDisc;
    }
    
    /// <summary>
    /// Placeholders become the month and year without zero padding, so month 3 produces "3/"
    /// followed by the year. The billing placeholder uses the date passed in and the due-date
    /// placeholder uses DueDate; every occurrence is replaced.
    /// </summary>
    public void SetHeaderAndFooter(DateTime currentDate)
    {
        if (!string.IsNullOrWhiteSpace(Header) && Header.Contains("{RefDataFaturamento}"))
            Header = Header.Replace("{RefDataFaturamento}", currentDate.Month + "/" + currentDate.Year);
        
        if (!string.IsNullOrWhiteSpace(Footer) && Footer.Contains("{RefDataFaturamento}"))
            Footer = Footer.Replace("{RefDataFaturamento}", currentDate.Month + "/" + currentDate.Year);
        
        if (!string.IsNullOrWhiteSpace(Header) && Header.Contains("{RefDataVencimento}"))
            Header = Header.Replace("{RefDataVencimento}", DueDate.Month + "/" + DueDate.Year);
        
        if (!string.IsNullOrWhiteSpace(Footer) && Footer.Contains("{RefDataVencimento}"))
            Footer = Footer.Replace("{RefDataVencimento}", DueDate.Month + "/" + DueDate.Year);
    }
    
    /// <summary>
    /// The provisioned check comes first so that case gets its own exception. Any other status
    /// except BillingAllowed, including WaitingRelease and Canceled, throws the not-allowed
    /// exception.
    /// </summary>
    public void AssertBillingAllowed()
    {
        if (IsProvisioningPayment())
            throw new Exceptions.MeasurementApportionmentAlreadyProvisionedException(Id, ContractId);

        if (!IsAllowedToBilling())
            throw new Exceptions.MeasurementApportionmentDoesNotAllowedToBillException(Id, ContractId);
    }
}
