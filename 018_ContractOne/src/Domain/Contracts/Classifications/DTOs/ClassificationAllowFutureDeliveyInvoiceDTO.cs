/*
 * Carries a classification id together with its future-delivery-invoice and no-sales-order flags,
 * for billing lookups.
 */
namespace ContractOne.Domain.Contracts.Classifications.DTOs;

public class ClassificationAllowFutureDeliveyInvoiceDTO
{
    public int ClassificationId { get; set; }
    public bool AllowFutureDeliveyInvoice { get; set; }
    public bool NotCreateSalesOrder { get; set; }
}
