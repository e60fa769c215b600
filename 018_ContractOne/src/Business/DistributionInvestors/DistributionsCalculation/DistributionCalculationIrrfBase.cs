/*
 * Holds an IRRF base for one CNPJ root and reference date: the income and reserve fund values, the
 * resulting base, rate and amount, the deductions, the net value, and who changed it and when.
 */
using System;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationIrrfBase
    {
		public int Id { get; set; }
		public string CnpjRoot { get; set; }
		public DateTime ReferenceDate { get; set; }
		public decimal IncomeValue { get; set; }
		public decimal ReserveFundValue { get; set; }
		public decimal IrrfBaseValue { get; set; }
		public decimal IrrfRate { get; set; }
		public decimal IrrfAmount { get; set; }
		public decimal IrrfDeductions { get; set; }
		public decimal IrrfNetValue { get; set; }
		public DateTime DateChange { get; set; }
		public string UserChange { get; set; }
	}
}
