/*
 * Holds one line of a distribution event, linked to its header by DistributionEventId and to a
 * contract line by ContractId and ContractLineId. As in the header, status and origin are kept as
 * integers behind enum-typed properties that cast both ways without range checks.
 */
using System;

namespace ContractOne.Business.DistributionInvestors.DistributionEvents
{
    public class DistributionEventLine
    {
        public int Id { get; set; }
		public int DistributionEventId { get; set; }
		public int LineStatus { get; set; }
		public DistributionEventStatusEnum LineStatusEnum { get { return (DistributionEventStatusEnum)LineStatus; } set { LineStatus = (int)value; } }
		public int LineOrigin { get; set; }
		public DistributionEventOriginEnum OriginEnum { get { return (DistributionEventOriginEnum)LineOrigin; } set { LineOrigin = (int)value; } }
		public int DistributionReleaseTypeId { get; set; }
		public int Installment { get; set; }
		public int ContractId { get; set; }
		public int ContractLineId { get; set; }
		public DateTime ReferenceDate { get; set; }
		public decimal LineValue { get; set; }
		public DateTime LineDate { get; set; }
		public string LineUser { get; set; }
		public string LineObservation { get; set; }
	}
}
