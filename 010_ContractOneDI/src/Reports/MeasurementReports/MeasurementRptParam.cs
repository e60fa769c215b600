/*
 * Carries ContractID, MeasurementID and CompanyDb as an IReportParameter, and FieldsName gives
 * each property's name as a matching string.
 */
namespace ContractOne.DI.Reports.MeasurementReports
{
    public class MeasurementRptParam : Interfaces.IReportParameter
    {
        public int ContractID { get; set; }
        public int MeasurementID { get; set; }
        public string CompanyDb { get; set; }
        public struct FieldsName
        {
            public static readonly string ContractID = "ContractID";
            public static readonly string MeasurementID = "MeasurementID";
            public static readonly string CompanyDb = "CompanyDb";
        }
    }
}
