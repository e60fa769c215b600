/*
 * Holds one supplier's priced answer to a quotation line, with discount, prorated freight and
 * discount, analysis price and additional expense entries. Validate checks item code, quotation
 * line, quotation, quantity and unit price in that order and throws on the first failure, passing
 * item code and name into most messages. QuotationSupplierLineAdditionalExpenses validates one
 * expense the same way.
 */
using System.Text.Json.Serialization;

namespace ContractOne.Domain.Quotations;

public class QuotationSupplierLine
{
    /// <summary>
    /// Expenses starts as an empty list so entries can be added without a null check.
    /// </summary>
    public QuotationSupplierLine()
    {
        Expenses = new List<QuotationSupplierLineAdditionalExpenses>();
    }

    public int Id { get; set; }
    public int QuotationId { get; set; }
    public string? QuotationSupplierId { get; set; }
    public string? QuotationSupplierName { get; set; }
    public int QuotationLineId { get; set; }
    /// <summary>
    /// In JSON this property is named ItemNo, so incoming data must use that key for ItemCode to be
    /// filled.
    /// </summary>
    [JsonPropertyName("ItemNo")]
    public string? ItemCode { get; set; }
    public string? ItemName { get; set; }
    public decimal Quantity { get; set; }
    public decimal PriceUnit { get; set; }
    public decimal PriceUnitAfterDisc { get; set; }
    public decimal DiscountPercent { get; set; }
    public decimal DiscountValue { get; set; }
    public decimal AdditionalExpenses { get; set; }
    public decimal LineTotal { get; set; }
    public string? Comments { get; set; }
    public int Accept { get; set; }
    public int BestOffer { get; set; }
    public decimal ProductsTotalValue { get; set; }
    public decimal FreightProrated { get; set; }
    public decimal DiscountProrated { get; set; }
    public decimal PriceAnalysis { get; set; }
    public decimal LineTotalOfAnalysis { get; set; }
    public string? FreeTxt { get; set; }
    public string? DocEntry { get; set; }
    public List<QuotationSupplierLineAdditionalExpenses> Expenses { get; set; }

    public void Validate()
    {
        // IsNullOrWhiteSpace also rejects codes made only of spaces.
        if (string.IsNullOrWhiteSpace(ItemCode))
        {
            throw new Exception(MessageService.Message(MessageSystem.LineWithNoItemNumber));
        }

        if (QuotationLineId <= 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.LineWithNoItemNumberForItems, ItemCode, ItemName));
        }

        if (QuotationId <= 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.NoCotationNumberFor, ItemCode, ItemName));
        }

        // Quantity must be above zero, but a unit price of exactly zero passes the next check.
        if (Quantity <= 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.QuantityLowerThanZeroFor, ItemCode, ItemName));
        }

        if (PriceUnit < 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.PriceLowerThanZeroFor, ItemCode, ItemName));
        }
    }
}

public class QuotationSupplierLineAdditionalExpenses
{
    public int Id { get; set; }
    public int QuotationSupplierLineId { get; set; }
    public int ExpnsCode { get; set; }
    public string? ExpnsName { get; set; }
    public decimal Percent { get; set; }
    public decimal LineTotal { get; set; }
    public string? Comments { get; set; }

    /// <summary>
    /// Both the percent and the line total must be above zero, and each failure throws the same
    /// message.
    /// </summary>
    public void Validate()
    {
        if (Percent <= 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.LineWithNoItemNumberForItems));
        }

        if (LineTotal <= 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.LineWithNoItemNumberForItems));
        }
    }
}
