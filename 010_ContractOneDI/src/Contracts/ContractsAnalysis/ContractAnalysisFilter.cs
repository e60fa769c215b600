/*
 * Holds the criteria for a contract analysis query. ContractAnalysisQuery treats a zero id, a null
 * or empty string, and a BirthdayDate equal to DateTime.MinValue (its default) as "no filter".
 * Customer and Provider together choose which contract types are returned.
 */
using System;

namespace ContractOne.DI.Contracts.ContractsAnalysis
{
    public class ContractAnalysisFilter
    {
        public int ContractId { get; set; }

        public int ContractStatusId { get; set; }

        public int ClassificationId { get; set; }

        public int CompanyId { get; set; }

        public string CardCode { get; set; }

        public int EngineerId { get; set; }

        public string ProjectId { get; set; }

        /// <summary>
        /// When neither Customer nor Provider is set, no contract-type condition is added at all.
        /// </summary>
        public bool Customer { get; set; }

        public bool Provider { get; set; }

        public string ItemCode { get; set; }

        public DateTime BirthdayDate { get; set; }

        public int UsageId { get; set; }

        public int SlpCode { get; set; }

        public int WhsCode { get; set; }

        public string PrjCode { get; set; }

        public string OcrCode { get; set; }

        public string OcrCode2 { get; set; }
        public string OcrCode3 { get; set; }

        public string OcrCode4 { get; set; }

        public string OcrCode5 { get; set; }
    }
}
