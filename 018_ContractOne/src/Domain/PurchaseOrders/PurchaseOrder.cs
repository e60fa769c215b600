
/*
 * Models a purchase order header and its Item lines, carrying supplier, payment, freight, discount
 * and total values along with ids for a quotation and a contract. Validate(string) only records
 * the user name and throws nothing.
 */
namespace ContractOne.Domain.PurchaseOrders;

public class PurchaseOrder
{
    public int Id { get; set; }
    public int TypeId { get; set; }
    public int QuotationId { get; set; }
    public string? PrjCode { get; set; }
    public int CompanyId { get; set; }
    public string? CardCode { get; set; }
    public string? CardName { get; set; }
    public int GroupNum { get; set; }
    public string? PeyMethodCode { get; set; }
    public int Incoterms { get; set; }
    public decimal FreightValue { get; set; }
    public string? Carrier { get; set; }
    public decimal BeforeDiscount { get; set; }
    public decimal DiscPrcnt { get; set; }
    public decimal DiscSum { get; set; }
    public decimal DocTotal { get; set; }
    public decimal DocEntry { get; set; }
    public int ObjTypeId { get; set; }
    public int StatusId { get; set; }
    public string? UserName { get; set; }
    public string? MachineName { get; set; }
    public string? Comments { get; set; }
    public int BusinessPlaceId { get; set; }
    public decimal DocTotalApproved { get; set; }
    public int DocEntryFreight { get; set; }
    public int SequenceNumber { get; set; }
    public int ContractId { get; set; }
    /// <summary>
    /// No constructor creates Lines, so it stays null until assigned.
    /// </summary>
    public List<Item>? Lines { get; set; }
    public string? Currency { get; set; }
    public decimal DiscountPercent { get; set; }
    public string? Project { get; set; }
    public int? PaymentGroupCode { get; set; }
    public string PaymentMethod { get; set; }

    public void Validate()
    {

    }

    /// <summary>
    /// Copies the caller's user name onto the order; MachineName is left as it is.
    /// </summary>
    public void Validate(string userName)
    {
        UserName = userName;
    }

}

/// <summary>
/// One order line, holding ids for its supplier line, quotation line and request, with quantity,
/// prices, and freight and discount prorated onto the line.
/// </summary>
public class Item
{
    public int Id { get; set; }
    public int PurchaseOrderId { get; set; }
    public int SupplierLineId { get; set; }
    public int QuotationLineItensId { get; set; }
    public int QuotationLineId { get; set; }
    public int RequestId { get; set; }
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public int UnitMeasureId { get; set; }
    public int UsageId { get; set; }
    public string WhsCode { get; set; }
    public decimal Quantity { get; set; }
    public decimal Price { get; set; }
    public decimal PriceUnitAfterDisc { get; set; }
    public decimal LineTotal { get; set; }
    public int DocLineId { get; set; }
    public int StatusId { get; set; }
    public decimal ProductsTotalValue { get; set; }
    public decimal AdditionalExpenses { get; set; }
    public decimal FreightProrated { get; set; }
    public decimal DiscountProrated { get; set; }
    public decimal LineTotalOfAnalysis { get; set; }
    public decimal PriceAnalysis { get; set; }
    public string? OcrCode { get; set; }
    public string? OcrCode2 { get; set; }
    public string? OcrCode3 { get; set; }
    public string? OcrCode4 { get; set; }
    public string? OcrCode5 { get; set; }
    /// <summary>
    /// Being internal, these three properties are hidden outside the assembly and are not
    /// serialized under System.Text.Json defaults.
    /// </summary>
    internal int CompanyId { get; set; }
    internal string PrjCode { get; set; }
    internal int SupplierId { get; set; }

    /// <summary>
    /// Unlike the other enum properties in this code, TypeEnum is stored directly rather than
    /// mapped from an integer field.
    /// </summary>
    public Enums.QuotationDestinationDocTypeEnum TypeEnum { get; set; }
    public DateTime DueDate { get; set; }
    
    public void Validate()
    {

    }
}
