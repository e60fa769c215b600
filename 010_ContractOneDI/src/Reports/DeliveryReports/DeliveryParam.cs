/*
 * Report parameter carrying the single contract id used to filter a delivery report.
 */
using ContractOne.DI.Reports.Interfaces;

namespace ContractOne.DI.Reports.DeliveryReports
{
    public class DeliveryParam: IReportParameter
    {
        public int ContractId { get; set; }

        public struct FieldsName
        {
            public static readonly string ContractId = "ContractId";
        }
    }
}
