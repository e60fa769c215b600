/*
 * Destination document kinds. None is 0, so it is the value of an unset field.
 */
namespace ContractOne.DI.Supply.Quotations
{
    public enum QuotationDestinationDocTypeEnum
    {
        None = 0,
        Contract = 1,
        PurchaseOrder = 2
    }
}
