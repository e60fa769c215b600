/*
 * Contracted against realized totals, with the realized share recomputed on every read of
 * Percentage.
 */
using System;

namespace ContractOne.Domain.Analytics
{
    public class FinancialKpi
    {
        public decimal ContractedValue { get; set; }
        public decimal RealizedValue { get; set; }
        public double Percentage
        {
            get
            {
                // A contracted value of 0 returns 0 instead of dividing by zero.
                if (ContractedValue == decimal.Zero)
                    return 0;

                // For example, 250 realized of 1000 contracted gives 25.
                return Math.Round((double)(RealizedValue / ContractedValue) * 100, 2);
            }
        }
    }
}
