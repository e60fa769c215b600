/*
 * Builds prorated copies of regular or additive installments and sets a prorated DocTotal on the
 * first or last copy from a day count. The day count comes from shifting the due date back by the
 * recurrence's month span, which GetMonthsQtdByRecurrence supplies, and measuring against a start
 * or end date; CalcDocTotal on the prorated object turns those days and a base value into the
 * amount.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Contracts.Billings.Services
{
    public class InstallmentProratedService : IInstallmentProratedService
    {
        /// <summary>
        /// Each source installment yields a new InstallmentProrated in the same order, so list
        /// positions match; an empty input gives an empty result.
        /// </summary>
        public List<InstallmentProrated> CreateInstProrateds(List<Installment> installments)
        {
            var result = new List<InstallmentProrated>();

            foreach (var installment in installments)
            {
                var instProrated = DBContractOne.CreateObject<InstallmentProrated>();
                instProrated.FillByInstallment(installment);
                result.Add(instProrated);
            }

            return result;
        }

        public List<InstallmentProrated> CreateInstProrateds(List<Contracts.Additivies.InstallmentContractAdditive> installments)
        {
            var result = new List<InstallmentProrated>();

            foreach (var installment in installments)
            {
                var instProrated = DBContractOne.CreateObject<InstallmentProrated>();
                instProrated.FillByInstallment(installment);
                result.Add(instProrated);
            }

            return result;
        }

        public void SetLastProratedDocTotalFromDateEnd(List<InstallmentProrated> instProrateds, decimal baseValue,
            DateTime dateEnd, int monthQtd)
        {
            // Only the last entry is recalculated; the list must not be empty, because the entry
            // is used with no null check.
            var instProrated = instProrateds.LastOrDefault();
            instProrated.DaysForProrated = GetDaysForProrated(instProrated.DueDate, dateEnd, monthQtd);
            instProrated.CalcDocTotal(baseValue);
        }

        public void SetLastProratedDocTotalFromDateStart(List<InstallmentProrated> instProrateds, decimal baseValue,
            DateTime datestart, int monthQtd)
        {
            // The first entry is the one adjusted here, covering the partial period at the start
            // date.
            var instProrated = instProrateds.FirstOrDefault();
            instProrated.DaysForProrated = GetDaysForProratedStart(instProrated.DueDate, datestart, monthQtd);
            instProrated.CalcDocTotal(baseValue);
        }

        private int GetDaysForProrated(DateTime dueDate, DateTime dateEnd, int monthQtd)
        {
            // An end date on the same day of month as the due date counts as a full 30-day period.
            if (dateEnd.Day.Equals(dueDate.Day))
                return 30;

            // With a due date on the 10th, monthQtd 1 and an end date on the 25th of the month
            // before, the shifted date is the 10th of that month and the result is 15 days; the
            // gap is taken in either direction.
            var dueDateYesterday = dueDate.AddMonths(-monthQtd).Date;
            var dayDiff = dueDateYesterday < dateEnd ?
                dateEnd - dueDateYesterday
                : dueDateYesterday - dateEnd;


            return dayDiff.Days;
        }
        
        private int GetDaysForProratedStart(DateTime dueDate, DateTime dateEnd, int monthQtd)
        {

            var dueDateYesterday = dueDate.AddMonths(-monthQtd).Date;
            // Only the day of month of the shifted due date counts, measured against a 30-day
            // month: day 10 gives 20, day 30 gives 0 and day 31 gives 1.
            int dayDiff = dueDateYesterday.Day < 30 ?
                30 - dueDateYesterday.Day
                : dueDateYesterday.Day - 30;
           
            
            return dayDiff;
        }

        public int GetMonthsQtdByRecurrence(RecurrenceTypeEnum recurrenceTypeEnum)
        {
            // Months in one billing cycle; None, NoRecurrence and any unlisted value give 0, which
            // leaves the due date unshifted in the day calculations.
            switch (recurrenceTypeEnum)
            {
                case RecurrenceTypeEnum.Monthly:
                    return 1;
                case RecurrenceTypeEnum.Yearly:
                    return 12;
                case RecurrenceTypeEnum.Bimonthly:
                    return 2;
                case RecurrenceTypeEnum.Trimester:
                    return 3;
                case RecurrenceTypeEnum.Semester:
                    return 6;
                case RecurrenceTypeEnum.None:
                case RecurrenceTypeEnum.NoRecurrence:
                default:
                    return 0;
            }
        }
    }
}
