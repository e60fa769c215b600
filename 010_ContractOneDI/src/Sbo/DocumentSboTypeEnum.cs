/*
 * Lists the document types passed to SetType on the SBO interfaces. None comes first, so it is
 * value 0 and the default. Values follow declaration order, so reordering changes stored numbers.
 */
namespace ContractOne.DI.Sbo
{
    public enum DocumentSboTypeEnum
    {
        None
        , DocumentBase
        , DeliveryRelease
        , PreInvoice
        , PurchaseRequest
        , PurchaseOrderFreight
        , PurchaseOrder
        , PreProvision
        , Invoice
        , Provision
        , TaxProvision
    }
}
