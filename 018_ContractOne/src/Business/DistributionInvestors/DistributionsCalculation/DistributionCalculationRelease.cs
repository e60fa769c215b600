/*
 * Holds one release line of a distribution calculation: its type, order and percentage, ten
 * numbered undertaking id, percent and value slots, an accumulated value, the Bundler group and
 * its calculation method. The constructor creates the three child lists empty, so undertakings,
 * events and units can be appended at once. CalcMethod is stored as an integer, and CalcMethodEnum
 * casts it to and from ReleaseCalcMethodEnum.
 */
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using System;
using System.Collections.Generic;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationRelease
    {
		public DistributionCalculationRelease()
		{
			DistributionCalculationsUndertaking = new List<DistributionCalculationUndertaking>();
			DistributionCalculationsEvent = new List<DistributionCalculationEvent>();
			DistributionCalculationsUnit = new List<DistributionCalculationUnit>();
		}

		#region Properties 

		public int Id { get; set; }
		public int DistributionCalculationId { get; set; }
		/// <summary>
		/// Other releases' Bundler refers to this order value, and the IRRF base query takes its
		/// MAX among profit-or-loss releases to pick one bundle.
		/// </summary>
		public int ReleaseTypeOrder { get; set; }
		public int DistributionReleaseTypeId { get; set; }
		public string ReleaseTypeDescription { get; set; }
		public decimal DistributionPercent { get; set; }
		/// <summary>
		/// Each slot is a separate property numbered 1 to 10; there is no collection behind them.
		/// </summary>
		public int UndertakingId1 { get; set; }
		public decimal UndertakingPercent1 { get; set; }
		public decimal UndertakingValue1 { get; set; }
		public int UndertakingId2 { get; set; }
		public decimal UndertakingPercent2 { get; set; }
		public decimal UndertakingValue2 { get; set; }
		public int UndertakingId3 { get; set; }
		public decimal UndertakingPercent3 { get; set; }
		public decimal UndertakingValue3 { get; set; }
		public int UndertakingId4 { get; set; }
		public decimal UndertakingPercent4 { get; set; }
		public decimal UndertakingValue4 { get; set; }
		public int UndertakingId5 { get; set; }
		public decimal UndertakingPercent5 { get; set; }
		public decimal UndertakingValue5 { get; set; }
		public int UndertakingId6 { get; set; }
		public decimal UndertakingPercent6 { get; set; }
		public decimal UndertakingValue6 { get; set; }
		public int UndertakingId7 { get; set; }
		public decimal UndertakingPercent7 { get; set; }
		public decimal UndertakingValue7 { get; set; }
		public int UndertakingId8 { get; set; }
		public decimal UndertakingPercent8 { get; set; }
		public decimal UndertakingValue8 { get; set; }
		public int UndertakingId9 { get; set; }
		public decimal UndertakingPercent9 { get; set; }
		public decimal UndertakingValue9 { get; set; }
		public int UndertakingId10 { get; set; }
		public decimal UndertakingPercent10 { get; set; }
		public decimal UndertakingValue10 { get; set; }
		public decimal Accumulated { get; set; }
		/// <summary>
		/// The IRRF base query matches this value against a base release's ReleaseTypeOrder, so
		/// releases that share a bundler are summed together for one beneficiary.
		/// </summary>
		public int Bundler { get; set; }

		public int CalcMethod { get; set; }

		public ReleaseCalcMethodEnum CalcMethodEnum
		{
			get { return (ReleaseCalcMethodEnum)CalcMethod; }
			set { CalcMethod = (int)value; }
		}
		public DateTime DateChange { get; set; }
		public string UserChange { get; set; }
		public List<DistributionCalculationUndertaking> DistributionCalculationsUndertaking { get; set; }
		public List<DistributionCalculationEvent> DistributionCalculationsEvent { get; set; }
		public List<DistributionCalculationUnit> DistributionCalculationsUnit { get; set; }

		#endregion
	}
}
