/*
 * Holds one distribution event header together with its lines. The constructor starts the line
 * list empty, so lines can be added without a null check. Status and origin are stored as plain
 * integers, and the enum-typed properties only cast to and from those integers, so both views
 * always agree.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Business.DistributionInvestors.DistributionEvents
{
    public class DistributionEvent
    {
        public DistributionEvent() => DistributionEventLine = new List<DistributionEventLine>();

        public List<DistributionEventLine> DistributionEventLine { get; set; }

        public int Id { get; set; }
		public string Description { get; set; }
		public int Status { get; set; }
		/// <summary>
		/// The cast checks nothing, so an integer with no matching enum member still reads back as
		/// that raw number.
		/// </summary>
		public DistributionEventStatusEnum StatusEnum { get { return (DistributionEventStatusEnum)Status; } set { Status = (int)value; } }
		public int Origin { get; set; }
		public DistributionEventOriginEnum OriginEnum { get { return (DistributionEventOriginEnum)Origin; } set { Origin = (int)value; } }
		public int DistributionReleaseTypeId { get; set; }
		public int Installments { get; set; }
		public DateTime ReferenceDate { get; set; }
		public int TransId { get; set; }
		public int LineId { get; set; }
		public string ShortName { get; set; }
		public string LongName { get; set; }
		public decimal EventValue { get; set; }
		public DateTime EventDate { get; set; }
		public string EventUser { get; set; }
	}
}
