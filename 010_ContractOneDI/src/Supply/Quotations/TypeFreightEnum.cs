/*
 * Freight terms. CIF is 0, so it is the default, and values 3 to 8 have no named member.
 */
namespace ContractOne.DI.Supply.Quotations
{
    public enum TypeFreightEnum
    {
        CIF = 0,
        FOB = 1,
        CIV = 2,
        FREE = 9,
    }
}
