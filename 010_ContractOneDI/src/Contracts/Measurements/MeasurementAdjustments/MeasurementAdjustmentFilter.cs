/*
 * Holds a date range and a company database name, and checks both dates on construction: the
 * constructor stores them and calls ValidDates, which throws when Verify.IsValidDate rejects
 * either date.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
namespace ContractOne.DI.Contracts.Measurements.MeasurementAdjustments
{
    public class MeasurementAdjustmentFilter
    {
        public MeasurementAdjustmentFilter(DateTime dateStart, DateTime dateEnd)
        {
            DateStart = dateStart;
            DateEnd = dateEnd;
            ValidDates();
        }

        public string CompanyDb { get; set; }
        /// <summary>
        /// Assigning these after construction runs no check unless ValidDates is called again.
        /// </summary>
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }

        public void ValidDates()
        {
            if (!Verify.IsValidDate(DateStart))
                throw new Exception("Período de lançamento inicial inválido".i18n());

            if (!Verify.IsValidDate(DateEnd))
                throw new Exception("Período de lançamento final inválido".i18n());
        }
    }
}
