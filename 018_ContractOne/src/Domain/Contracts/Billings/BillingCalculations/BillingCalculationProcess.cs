/*
 * Snapshot of gross-up figures copied from a BillingCalculation. SetGrossUpValues is the only
 * writer and reads the values as they stand, so SetDocTotalToAllow must run on the source first.
 */
namespace ContractOne.Domain.Contracts.Billings.BillingCalculations;

public class BillingCalculationProcess
{
    public bool UseGrossUp { get; private set; }
    public decimal GrossUpPercent { get; private set; }
    public decimal GrossUpValue { get; private set; }
    public decimal DiscountValue { get; private set; }
    public decimal DocTotalToAllow { get; private set; }
    public void SetGrossUpValues(BillingCalculation billCalc)
    {
        UseGrossUp = billCalc.UseGrossUp();
        GrossUpPercent = billCalc.GrossUpPercent;
        GrossUpValue = billCalc.GrossUpValue;
        // Discount amount taken as a difference, for example 1000 - 900 = 100; it is 0 for
        // negative totals, which get no discount.
        DiscountValue = billCalc.DocTotal - billCalc.DocTotalAfterDiscount;
        DocTotalToAllow = billCalc.GetMeasurementValueByBillCalc();
    }

}
