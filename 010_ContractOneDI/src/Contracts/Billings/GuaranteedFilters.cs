/*
 * Carries a date range, a date type label, and an optional contract id and by-item flag for a
 * billing filter; Validate checks the required parts.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using System;

namespace ContractOne.DI.Contracts.Billings
{
    public class GuaranteedFilters
    {
        public GuaranteedFilters(DateTime startDate, DateTime endDate, string dateType, int contractId = 0, bool isSaleReportByItem = false)
        {
            StartDate = startDate;
            EndDate = endDate;
            DateType = dateType;
            ContractId = contractId;
            IsSaleReportByItem = isSaleReportByItem;   
        }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public string DateType { get; set; }

        public int ContractId { get; set;  }   

        public bool IsSaleReportByItem { get; set; }

        /// <summary>
        /// Checks run in order and throw on the first failure. DateType is checked first because it
        /// is inserted as {0} into both date messages that follow. ContractId and
        /// IsSaleReportByItem are not checked, so 0 and false pass.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(DateType))
                throw new Exception(LanguageExtension.i18n("Tipo de data não informado"));

            if (!Verify.IsValidDate(StartDate))
                throw new Exception(LanguageExtension.i18n("{0} inicial não informado", DateType));

            if (!Verify.IsValidDate(EndDate))
                throw new Exception(LanguageExtension.i18n("{0} final não informado", DateType));

        }
    }
}
