/*
 * Immutable pair of settings for the automatic billing run: whether it runs and how many days
 * before the due date it bills.
 */
namespace ContractOne.DI.Contracts.Billings.AutomaticBillings;

public class AutomaticBillingParameters
{
    public AutomaticBillingParameters(bool enabled, int daysBeforeDue)
    {
        Enabled = enabled;
        DaysBeforeDue = daysBeforeDue;
    }

    public bool Enabled { get; }
    public int DaysBeforeDue { get; }
}
