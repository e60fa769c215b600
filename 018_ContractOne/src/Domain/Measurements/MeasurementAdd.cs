
/*
 * Collects the header, totals, dates and child lists of a measurement being added, and checks the
 * header before it is used. Validate runs the card-code, card-name and due-date checks in that
 * order, so the first missing value raises its message and the later checks are skipped. Each
 * check throws an exception with text from MessageService instead of returning a result.
 */
namespace ContractOne.Domain.Measurements;

public class MeasurementAdd
{
    /// <summary>
    /// The child lists start empty so callers can add lines, documents, discounts, taxes and down
    /// payments without a null check; the setters still accept any list.
    /// </summary>
    public MeasurementAdd()
    {
        Lines = new List<MeasurementLineAdd>();
        Documents = new List<MeasurementDocument>();
        Discounts = new List<MeasurementDiscount>();
        Taxes = new List<MeasurementTax>();
        MeasurementDownPayments = new List<MeasurementDownPayment>();
    }
    public int? ContractId { get; set; }
    public decimal? DocTotal { get; set; }
    public decimal? DiscTotal { get; set; }
    public decimal? ValueProvision { get; set; }
    public int? CompanyId { get; set; }
    public decimal? TaxTotal { get; set; }
    public decimal? PayTotal { get; set; }
    public decimal? DownPaymentTotal { get; set; }
    public decimal? GuaranteeTotal { get; set; }
    public decimal? DiscTotalNotDeduced { get; set; }
    public string CardCode { get; set; }
    public string CardName { get; set; }
    public string Comments { get; set; }
    public string TX_CodCei { get; set; }
    public DateTime DateAdd { get; set; }
    public DateTime? DueDate { get; set; }
    public DateTime? CreateDate { get; set; }
    public DateTime? ReferenceDateInitial { get; set; }
    public DateTime? ReferenceDateFinal { get; set; }
    public int? GroupNum { get; set; }
    public string PymntGroup { get; set; }
    public string UserName { get; set; }
    public int EmpId { get; set; }
    public int UserId { get; set; }

    public List<MeasurementDocument> Documents { get; set; }
    public List<MeasurementLineAdd> Lines { get; set; }
    public List<MeasurementDiscount> Discounts { get; set; }
    public List<MeasurementTax> Taxes { get; set; }
    public List<MeasurementDownPayment> MeasurementDownPayments { get; set; }

    public void Validate()
    {
        IsValidCardCode();
        IsValidCardName();
        IsValidDueDate();
    }

    /// <summary>
    /// This check is not part of Validate, so a missing contract is caught only when it is called
    /// on its own; both null and 0 count as missing.
    /// </summary>
    public void IsValidContract()
    {
        if (ContractId == null || ContractId == 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.ContractNotFounded, ContractId.ToString()));
        }
    }

    public void IsValidCardCode()
    {
        if (string.IsNullOrEmpty(CardCode))
        {
            throw new Exception(MessageService.Message(MessageSystem.CardCodeNotInformed));
        }
    }

    public void IsValidCardName()
    {
        if (string.IsNullOrEmpty(CardName))
        {
            throw new Exception(MessageService.Message(MessageSystem.CardNameNotInformed));
        }
    }

    /// <summary>
    /// Whether a null due date fails is left to Validation.IsInvalidDate; the ! operator only
    /// silences the nullable warning.
    /// </summary>
    public void IsValidDueDate()
    {
        if (Validation.IsInvalidDate(DueDate!))
        {
            throw new Exception(MessageService.Message(MessageSystem.RequiredDueDate));
        }
    }

    public void IsValidDateAdd()
    {
        var dt = DateAdd;
    }
}
