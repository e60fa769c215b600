/*
 * Holds one supplier's offer in a quotation: payment, delivery, discount, freight and totals, plus
 * attached archives and offer lines. Incoterms and StatusId are integers with enum views that read
 * and write them, so either form can be set. Validate checks payment condition, delivery days,
 * total and carrier in that order and throws on the first failure.
 */
using System.Text.Json.Serialization;
using ContractOne.Domain.Enums;
using ContractOne.Infra.Archives;

namespace ContractOne.Domain.Quotations;

public class QuotationSupplier
{
    public int Id { get; set; }
    public int QuotationId { get; set; }
    public string? SupplierId { get; set; }
    public string? SupplierName { get; set; }
    public DateTime? DueDate { get; set; }
    public int DaysForDelivery { get; set; }
    public int ConditionPayment { get; set; }
    public string? PaymentMethod { get; set; }
    public decimal DiscountValue { get; set; }
    public decimal DiscountPercent { get; set; }
    public int Incoterms { get; set; }
    public decimal FreightValue { get; set; }
    public string? Carrier { get; set; }
    public string? CarrierName { get; set; }
    public decimal DocTotal { get; set; }
    public decimal DocTotalAfterDiscount { get; set; }
    public decimal DocTotalBeforeDiscount { get; set; }
    public int BestOfferByTotal { get; set; }
    public DateTime? ExpirationDate { get; set; }
    public int StatusId { get; set; }
    public List<Archive>? Archives { get; set; }
    public List<QuotationSupplierLine>? Lines { get; set; }

    /// <summary>
    /// The cast has no range check, and the JSON output carries IncotermsEnum next to the integer
    /// Incoterms.
    /// </summary>
    [JsonPropertyName("IncotermsEnum")]
    public TypeFreightEnum IncotermsEnum
    {
        get { return ((TypeFreightEnum)Incoterms); }
        set { Incoterms = (int)value; }
    }

    [JsonPropertyName("Status")]
    public QuotationSupplierStatusEnum Status
    {
        get { return ((QuotationSupplierStatusEnum)StatusId); }
        set { StatusId = (int)value; }
    }

    public void Validate()
    {
        if (ConditionPayment == 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.NeedConditionPayment));
        }

        // Zero days passes; only negative values fail.
        if (DaysForDelivery < 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.NoDeliveryDate, SupplierName));
        }

        if (DocTotal < 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.NegativeTotal));
        }

        // A carrier is required only when freight is non-zero and the incoterm is FOB or CIV; for
        // example, FreightValue 150 with no Carrier throws under FOB but passes under any other
        // incoterm.
        if (FreightValue != 0 && string.IsNullOrEmpty(Carrier))
        {
            if (IncotermsEnum == TypeFreightEnum.FOB
                || IncotermsEnum == TypeFreightEnum.CIV)
            {
                throw new Exception(MessageService.Message(MessageSystem.NoTransporter, SupplierName));
            }
        }
    }
}
