/*
 * Names the document a quotation turns into: a contract or a purchase order.
 */
namespace ContractOne.Domain.Enums
{
    public enum QuotationDestinationDocTypeEnum
    {
        None = 0,
        Contract = 1,
        PurchaseOrder = 2
    }
}
