/*
 * Holds the filter values for the per-period measurement report as a plain object implementing
 * IReportParameter. These are the contract, measurement, sequence number, company database and
 * reference and range dates.
 */
using System;

namespace ContractOne.DI.Reports.Measurements.MeasurementByPeriod

{
    public class MeasurementPeriodRptParam : Interfaces.IReportParameter
    {
        public int ContractId { get; set; }
        public int MeasurementId { get; set; }
        public int SequenceNumber { get; set; }
        public string CompanyDb { get; set; }
        public DateTime DateRef { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Each string equals the name of the matching property, which keeps the keys in one place.
        /// Update them together if a property is renamed.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string ContractId = "ContractId";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string SequenceNumber = "SequenceNumber";
            public static readonly string CompanyDb = "CompanyDb";
            public static readonly string DateRef = "DateRef";
            public static readonly string StartDate = "StartDate";
            public static readonly string EndDate = "EndDate";
        }
    }
}
