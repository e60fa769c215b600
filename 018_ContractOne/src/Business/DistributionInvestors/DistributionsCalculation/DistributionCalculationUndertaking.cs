/*
 * Holds the result for one undertaking within a calculation release: its calculation base,
 * distribution percent and value, deduction, tax and net value, and who changed it and when.
 */
using System;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationUndertaking
    {
		public int Id { get; set; }
		public int DistributionCalculationReleaseId { get; set; }
		public int UndertakingId { get; set; }
		public string UndertakingName { get; set; }
		public decimal CalculationBase { get; set; }
		public decimal DistributionPercent { get; set; }
		public decimal DistributionValue { get; set; }
		public decimal DeductionValue { get; set; }
		public decimal TaxValue { get; set; }
		public decimal NetValue { get; set; }
		public DateTime DateChange { get; set; }
		public string UserChange { get; set; }
	}
}
