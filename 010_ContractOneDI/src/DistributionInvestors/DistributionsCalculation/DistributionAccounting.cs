/*
 * Holds the header of one distribution accounting entry: dates, branch, scenario, the distribution
 * and contract it belongs to, debit and credit totals, and a list of lines. It only carries data
 * and performs no calculation.
 */
using ContractOne.DI.Accountings;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionAccounting : IDistributionAccounting
    {
        #region Construtores
        public DistributionAccounting()
        {
            // Lines starts as an empty list so callers can add lines at once, but the public
            // setter can still replace it, including with null.
            Lines = new List<IDistributionAccountingLine>();
        }
        #endregion

        #region Propriedades
        public int UndertakingId { get; set; }
        public DateTime RefDate { get; set; }
        public DateTime TaxDate { get; set; }
        public DateTime DueDate { get; set; }
        public int BranchCode { get; set; }
        public string Scenario { get; set; }
        public int DistributionId { get; set; }
        public int ContractId { get; set; }
        public int ContractLine { get; set; }
        /// <summary>
        /// TotalDebit and TotalCredit are plain settable values; nothing here sums them from Lines.
        /// </summary>
        public decimal TotalDebit { get; set; }
        public decimal TotalCredit { get; set; }
        public List<IDistributionAccountingLine> Lines { get; set; }
        #endregion
    }
}
