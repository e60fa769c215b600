/*
 * Says whether an amount is a percentage or an absolute value.
 */
namespace ContractOne.Domain.Enums
{
    public enum TypeValueEnum
    {
        None = 0,
        Percentage = 1,
        Value = 2
    }
}
