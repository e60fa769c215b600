/*
 * Report row for the monthly rent ratio: identifying values (year, contract, unit, release type
 * and its order) followed by twelve decimal amounts, one per calendar month. It implements
 * IReportModel so it can be used as a report result type.
 */
using ContractOne.DI.Reports.Interfaces;

namespace ContractOne.DI.Reports.Rents.MonthlyRentRatio
{
    public class MonthlyRentRatioResult : IReportModel
    {
        public int RefYear { get; set; }

        public int ContractId { get; set; }

        public string ContractDescription { get; set; }

        public string UnitName { get; set; }

        public string UnitCode { get; set; }

        public int ReleaseTypeId { get; set; }

        public string ReleaseDescription { get; set; }

        /// <summary>
        /// An int kept alongside ReleaseTypeId and ReleaseDescription; nothing in this class uses
        /// it.
        /// </summary>
        public int ReleaseTypeOrder { get; set; }

        /// <summary>
        /// The month amounts are independent properties. No total or check across January to
        /// December is computed here.
        /// </summary>
        public decimal January { get; set; }

        public decimal February { get; set; }

        public decimal March { get; set; }

        public decimal April { get; set; }

        public decimal May { get; set; }

        public decimal June { get; set; }

        public decimal July { get; set; }

        public decimal August { get; set; }

        public decimal September { get; set; }

        public decimal October { get; set; }

        public decimal November { get; set; }

        public decimal December { get; set; }
    }
}
