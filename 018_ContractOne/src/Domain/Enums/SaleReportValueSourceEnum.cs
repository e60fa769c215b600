/*
 * Picks a value: a percentage of the sale report, a fixed value, or the highest.
 */
namespace ContractOne.Domain.Enums
{
    public enum SaleReportValueSourceEnum
    {
        None = 0,
        PercentageAboutSaleReport = 1,
        FixedValue = 2,
        HighestValue = 3
    }
}
