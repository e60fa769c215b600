/*
 * Pairs a classification id with its future-delivery invoice flag.
 */
namespace ContractOne.Domain.Classifications;

public class ClassificationAllowFutureDeliveyInvoiceDTO
{
    public int ClassificationId { get; set; }

    public bool AllowFutureDeliveyInvoice { get; set; }
}
