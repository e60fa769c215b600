/*
 * Holds a snapshot of gross-up, discount and allowable total figures taken from a
 * BillingCalculation; SetGrossUpValues is the only way to change them, and it copies all five at
 * once.
 */
using ContractOne.Domain.CustomerBilling.BillingCalculations;

namespace ContractOne.Domain.Billings.BillingCalculations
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
            // The discount is derived as the document total minus the total after discount; for
            // example, 1000 and 950 give 50.
            DiscountValue = billCalc.DocTotal - billCalc.DocTotalAfterDiscount;
            DocTotalToAllow = billCalc.GetMeasurementValueByBillCalc();
        }
    }
}
