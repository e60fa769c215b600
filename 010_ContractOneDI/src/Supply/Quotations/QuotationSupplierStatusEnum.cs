/*
 * Per-supplier quotation state. None is 0, the default of an unset field.
 */
namespace ContractOne.DI.Supply.Quotations
{
    public enum QuotationSupplierStatusEnum
    {
        None = 0,
        OnQuotation = 1,
        Finalized = 2,
    }
}
