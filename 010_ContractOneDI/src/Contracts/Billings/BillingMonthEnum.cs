
/*
 * Month choice passed to GetDateByBillingMonth: current, last, or None at zero.
 */
namespace ContractOne.DI.Contracts.Billings {
    public enum BillingMonthEnum {
        None = 0,
        CurrentMonth = 1,
        LastMonth = 2
    }
}
