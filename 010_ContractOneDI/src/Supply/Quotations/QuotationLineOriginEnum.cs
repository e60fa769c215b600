/*
 * Origin of a quotation line. None is 0, the value of an unset field.
 */
namespace ContractOne.DI.Supply.Quotations
{
    public enum QuotationLineOriginEnum
    {
        None = 0,
        Request = 1,
        Budget = 2,
        Free = 3
    }
}
