/*
 * Captures gross-up and discount figures from one BillingCalculation. The setters are private, so
 * SetGrossUpValues is the only way to change them, and each call replaces all five.
 */
namespace ContractOne.DI.Contracts.Billings.Domain.BillingCalculations
{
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
            // The amount removed by the discount; for example, DocTotal 1000 and
            // DocTotalAfterDiscount 950 give 50.
            DiscountValue = billCalc.DocTotal - billCalc.DocTotalAfterDiscount;
            DocTotalToAllow = billCalc.GetMeasurementValueByBillCalc();
        }
    }
}
