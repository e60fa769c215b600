/*
 * Holds one contract header for a report: customer code and name, start, end and conclusion dates,
 * money figures (start value, measurement, additive and disagreement totals, balance, current
 * value) with their currency, and texts for status, type, company, salesperson, classification,
 * payment group and project. The nested FieldsName struct gives string keys for eleven of these
 * properties.
 */
using System;
using ContractOne.DI.Reports.Interfaces;

namespace ContractOne.DI.Reports.ContractReports
{
    public class ContractHeader : IReportModel
    {
        public int ContractId { get; set; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
        /// <summary>
        /// DateStart, DateEnd and DateConclusion are nullable, so a header may lack any of them.
        /// </summary>
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public DateTime? DateConclusion { get; set; }
        public decimal ValueStartContract { get; set; }
        public decimal MeasurementTotal { get; set; }
        public decimal AdditiveTotal { get; set; }
        public string Comments { get; set; }
        public decimal Balance { get; set; }
        public decimal ValueContract { get; set; }
        public string Currency { get; set; }
        public string Status { get; set; }
        public string ContractType { get; set; }
        public string CompanyName { get; set; }
        public string SlpName { get; set; }
        public string ClassificationName { get; set; }
        public string PymntGroup { get; set; }
        public string PrjName { get; set; }
        public decimal DisagreementsTotal { get; set; }
        /// <summary>
        /// Static readonly fields rather than const, each holding its property's exact name; they
        /// are read through the struct type with no instance. CardCode, Balance, Comments and the
        /// other properties not listed have no key.
        /// </summary>
        public struct FieldsName
		{
            public static readonly string ContractId = "ContractId";
            public static readonly string ValueStartContract = "ValueStartContract";
            public static readonly string ValueContract = "ValueContract";
            public static readonly string Currency = "Currency";
            public static readonly string Status = "Status";
            public static readonly string ContractType = "ContractType";
            public static readonly string ClassificationName = "ClassificationName";
            public static readonly string DisagreementsTotal = "DisagreementsTotal";
            public static readonly string PrjName = "PrjName";
            public static readonly string SlpName = "SlpName";
            public static readonly string PymntGroup = "PymntGroup";
        }
    }
}
