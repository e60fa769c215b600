/*
 * Where a sale report value comes from: a percentage, a fixed value, or the highest value.
 */
namespace ContractOne.DI.Contracts {
    public enum SaleReportValueSourceEnum {
        None = 0,
        PercentageAboutSaleReport = 1,
        FixedValue = 2,
        HighestValue = 3,
    }
}
