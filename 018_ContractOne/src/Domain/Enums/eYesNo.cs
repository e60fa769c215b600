/*
 * Three-state flag: Yes is 1 and No is 2, so the default zero is None, neither.
 */
namespace ContractOne.Domain.Enums
{
    public enum eYesNo
    {
        None = 0,
        Yes = 1,
        No = 2
    }
}
