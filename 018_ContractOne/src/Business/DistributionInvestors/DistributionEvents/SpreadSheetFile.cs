/*
 * Holds one spreadsheet row as raw text; every field, including the ids, value, date and
 * installments, is a string and must be parsed before use as a number or date.
 */
namespace ContractOne.Business.DistributionInvestors.DistributionEvents
{
    public class SpreadSheetFile
    {
        public string ContractId { get; set; }
        public string ContractNumber { get; set; }
        public string RealiseId { get; set; }
        public string Value { get; set; }
        public string ReferenceDate { get; set; }
        public string Installments { get; set; }
        public string Observation { get; set; }
    }
}
