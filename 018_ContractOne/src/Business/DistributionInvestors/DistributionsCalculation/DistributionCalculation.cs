/*
 * Holds the header of one distribution calculation for a contract line and reference date, with
 * its amounts from calculation base through deduction and tax to net value, plus the releases
 * computed under it. The constructor starts the release list empty, so releases can be appended
 * directly. Status is stored as an integer, and StatusEnum casts it to and from
 * DistributionCalculationStatusEnum without range checks.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculation
    {
		public DistributionCalculation()
		{
			DistributionCalculationsRelease = new List<DistributionCalculationRelease>();
		}

		#region Properties

		public int Id { get; set; }
		public int ContractId { get; set; }
		public string ContractNumber { get; set; }
		public int ContractLineId { get; set; }
		public int Status { get; set; }
		public DistributionCalculationStatusEnum StatusEnum
		{
			get { return (DistributionCalculationStatusEnum)Status; }
			set { Status = (int)value; }
		}
		public string CardCode { get; set; }
		public string CardName { get; set; }
		public int ClassificationId { get; set; }
		public DateTime ReferenceDate { get; set; }
		public decimal CalculationBase { get; set; }
		public decimal DistributionPercent { get; set; }
		public decimal DistributionBase { get; set; }
		public decimal FixedMinimumRent { get; set; }
		public decimal ReserveFundValue { get; set; }
		public decimal DeductionValue { get; set; }
		public decimal TaxBaseValue { get; set; }
		public decimal TaxValue { get; set; }
		public decimal NetValue { get; set; }
		public int TransactionId { get; set; }
		public DateTime CalculationDate { get; set; }
		public string CalculationUser { get; set; }
		public List<DistributionCalculationRelease> DistributionCalculationsRelease { get; set; }
		#endregion
	}
}
