/*
 * Kinds of calculation numbered 0 to 5, with None as 0.
 */
namespace ContractOne.Domain.Enums
{
    public enum CalculationTypeEnum
    {
        None,
        SpreadSheet,
        Report,
        Expression,
        ExpenseApportionment,
        MinimumValue
    }
}
