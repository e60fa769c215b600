/*
 * Counters that the billing run raises once per installment outcome and then returns to its
 * caller.
 */
namespace ContractOne.DI.Contracts.Billings.AutomaticBillings;

public class AutomaticBillingSummary
{
    public int Found { get; set; }
    public int Skipped { get; set; }
    public int Released { get; set; }
    public int Billed { get; set; }
    public int Failed { get; set; }
}
