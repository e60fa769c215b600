/*
 * Holds one budget item with its budget, realized amount and cost center. It derives the remaining
 * amount and a capped usage percentage on each read. FillByDynamic copies the fields from a
 * dynamic row, but it leaves Realized, AbsId and PrjCode unchanged.
 */
using System;

namespace ContractOne.Domain.BusinessOne.Projects
{
    public class Rubricas
    {
        public int AbsId { get; set; }
        public string PrcName { get; set; }
        public string PrcCode { get; set; }
        public string PrjCode { get; set; }
        public string PrjName { get; set; }
        public decimal BGTValue { get; set; }
        public decimal Realized { get; set; }
        public decimal PercentUnderBudget { get; set; }
        public string CctName { get; set; }
        public int DimCode { get; set; }
        
        public void FillByDynamic(dynamic dynamic)
        {
            this.PrcName = dynamic.PrcName;
            this.PrcCode = dynamic.PrcCode;
            this.PrjName =  dynamic.PrjName;
            // BGTValue goes through ToString before conversion, so any numeric or text source
            // value is parsed with the current culture.
            this.BGTValue = Convert.ToDecimal(dynamic.BGTValue.ToString());
            this.CctName = dynamic.CctName;
            this.DimCode = dynamic.DimCode;
        }

        private decimal _GetRemaning()
        {
            return Math.Round(BGTValue - Realized, 2);
        }

        public decimal Remaning
        {
            get { return _GetRemaning(); }
            // The empty setter ignores assignments, so Remaning always reflects BGTValue minus
            // Realized.
            private set { }

        }

        public decimal Percent
        {
            get { return _GetPercent(); }
        }

        private decimal _GetPercent()
        {
            // Realized at or above budget gives 100. This also covers a zero budget with
            // non-negative Realized, so no division by zero occurs. Example: budget 400 with
            // Realized 100 gives 25.
            if (this.BGTValue <= this.Realized)
                return 100.0M;

            return Math.Round((100/ this.BGTValue) * this.Realized,2);
        }

    }
}
