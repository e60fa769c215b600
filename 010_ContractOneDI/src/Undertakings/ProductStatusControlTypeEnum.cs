/*
 * A three-way setting in which None, at 0, stays distinct from an explicit No.
 */
namespace ContractOne.DI.Undertakings
{
    public enum ProductStatusControlTypeEnum
    {
        None = 0,
        Yes = 1,
        No = 2
    }
}
