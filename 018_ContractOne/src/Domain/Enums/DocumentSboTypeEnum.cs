/*
 * Numbers document kinds from base document to tax provision with explicit values, so each member
 * keeps a fixed integer.
 */
namespace ContractOne.Domain.Enums
{
    public enum DocumentSboTypeEnum
    {
        None = 0,
        DocumentBase = 1,
        DeliveryRelease = 2,
        PreInvoice = 3,
        PurchaseRequest = 4,
        PurchaseOrderFreight = 5,
        PurchaseOrder = 6,
        PreProvision = 7,
        Invoice = 8,
        Provision = 9,
        TaxProvision = 10,
    }
}
