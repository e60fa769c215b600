/*
 * Gathers the input for a distribution event, either for a single contract line or from a
 * spreadsheet named by SpreadsheetFilePath. Origin is held directly as the enum, unlike the event
 * classes, which store it as an integer. ContractNumber and ProcessError sit apart from the other
 * fields, and ProcessError is a text slot for an error message.
 */
using ContractOne.Domain.Exceptions;
using System;

namespace ContractOne.Business.DistributionInvestors.DistributionEvents
{
    public class DistributionEventParameter : IDistributionEventParameter
    {
        public string Description { get; set; }
        public int ReleaseTypeId { get; set; }
        public DistributionEventOriginEnum Origin { get; set; }
        public DateTime ReferenceDate { get; set; }
        public int ContractId { get; set; }
        public int TransId { get; set; }
        public int LineId { get; set; }
        public string ShortName { get; set; }
        public string LongName { get; set; }
        public decimal EventValue { get; set; }
        public int Installments { get; set; }
        public string SpreadsheetFilePath { get; set; }
        public string UserName { get; set; }
        public string LineObservation { get; set; }

        public string ContractNumber { get; set; }
		public string ProcessError { get; set; }
	}
}
