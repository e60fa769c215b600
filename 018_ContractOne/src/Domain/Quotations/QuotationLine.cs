
/*
 * Describes a quotation line with item, quantity and last-price data, and the QuotationLineItens
 * entries listed under it. Each class's Validate throws the first failed rule as an exception with
 * text from MessageService.
 */
namespace ContractOne.Domain.Quotations;

public class QuotationLine
{
    public int Id { get; set; }
    public int DocTypeId { get; set; }
    public int QuotationId { get; set; }
    public int StatusId { get; set; }
    public string? ItemCode { get; set; }
    public string? ItemName { get; set; }
    public string? MeasureUnitId { get; set; }
    public decimal Quantity { get; set; }
    public decimal LastPrice { get; set; }
    public int DocEntryLastPrice { get; set; }
    public DateTime DateLastPrice { get; set; }
    public string? MeasureUnitIdLastPrice { get; set; }
    public int GroupNumLastPrice { get; set; }
    public string? FreeTxt { get; set; }
    public string? DocEntry { get; set; }
    public string? LineNum { get; set; }
    public string? ObjType { get; set; }
    /// <summary>
    /// No constructor creates Items, so it is null until assigned.
    /// </summary>
    public List<QuotationLineItens> Items { get; set; }

    /// <summary>
    /// Only a missing item code or a quantity of exactly zero fails; a negative quantity passes.
    /// </summary>
    public void Validate()
    {
        if (string.IsNullOrEmpty(ItemCode))
        {
            throw new Exception(MessageService.Message(MessageSystem.MandatoryField));
        }

        if (Quantity == decimal.Zero)
        {
            throw new Exception(MessageService.Message(MessageSystem.NoZeroField));
        }
    }
}

/// <summary>
/// Ties one quotation line to a purchase request line, with the project, quantity and free-text
/// fields for that request.
/// </summary>
public class QuotationLineItens
{
    public int Id { get; set; }
    public int QuotationId { get; set; }
    public int CompanyId { get; set; }
    public int QuotationLineId { get; set; }
    public int RequestPurchaseId { get; set; }
    public int RequestPurchaseLineId { get; set; }
    public string? PrjCode { get; set; }
    public decimal Quantity { get; set; }
    public string? Mark { get; set; }
    public string? AddInfo { get; set; }
    public string? Comments { get; set; }
    public string? FreeText { get; set; }

    /// <summary>
    /// Only zero is rejected, so negative ids pass.
    /// </summary>
    public void Validate()
    {
        if (QuotationLineId == 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.ZeroQuotationLine));
        }
    }
}
