/*
 * Lists three stock states; None, as the first member, has the value zero and is the default.
 */
namespace ContractOne.DI.Contracts.Patrimony
{
    public enum StatusStockEnum
    {
        None,
        Allocated,
        Available
    }
}
