/*
 * Property bag filled by ExpectedRentRatioReportService.FillReports, one instance per query row,
 * with each property set from the column of the same name. It implements IReportModel so it can
 * serve as that service's TT.
 */
using ContractOne.DI.Reports.Interfaces;

namespace ContractOne.DI.Reports.Rents.ExpectedRentRatio
{
    public class ExpectedRentRatioResult : IReportModel
    {
        public int EnterpriseCode { get; set; }

        public string EnterpriseName { get; set; }

        public string BeneficiaryCode { get; set; }

        public string BeneficiaryName { get; set; }

        public decimal NetValue { get; set; }

        public string OwnerCode { get; set; }

        public string OwnerName { get; set; }

        public string UnitCode { get; set; }

        public string BankAccount { get; set; }

        /// <summary>
        /// BankId is an int filled from BankAbsEntry, while BankCode and BankAccount stay strings.
        /// </summary>
        public int BankId { get; set; }

        public string BankAccountName { get; set; }

        public string BankAgency { get; set; }

        public string BankCode { get; set; }

        /// <summary>
        /// HotelId is filled from the contract's AlternateNumber column.
        /// </summary>
        public string HotelId { get; set; }

        public decimal Total { get; set; }

        public decimal Performance { get; set; }

        public decimal Aliq { get; set; }

        public decimal IrrfValue { get; set; }

        public decimal Reform { get; set; }

        public int ContractId { get; set; }

        public string ContractName { get; set; }

        /// <summary>
        /// Holds the unpadded "month/year" text built in SQL, such as "3/Y", not a date value.
        /// </summary>
        public string MesAnoRef { get; set; }
    }
}
