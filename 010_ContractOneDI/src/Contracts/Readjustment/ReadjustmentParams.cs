/*
 * Carries the new dates, the apportionment flag and an optional rounding quantity for a
 * readjustment. Construction is rejected when the due date base falls after the birthday date.
 */
using System;
using ContractOne.Common.Verifications;

namespace ContractOne.DI.Contracts.Readjustment
{
    public class ReadjustmentParams
    {
        public DateTime NewDueDateBase { get; set; }
        public DateTime NewDateBillingBase { get; set; }
        public DateTime NewBirthdayDate { get; set; }
        public DateTime NewReferenceDate { get; set; }
        public bool KeepApportionmentConfig { get; set; }
        public int? RoundQtd { get; set; }

        public ReadjustmentParams(DateTime newDueDateBase, DateTime newDateBillingBase, DateTime newBirthdayDate, DateTime newReferenceDate, bool keepAppConfig, int? roundQtd)
        {
            this.NewDueDateBase = newDueDateBase;
            this.NewDateBillingBase = newDateBillingBase;
            this.NewBirthdayDate = newBirthdayDate;
            this.NewReferenceDate = newReferenceDate;
            this.KeepApportionmentConfig = keepAppConfig;
            this.RoundQtd = roundQtd;

            // Validation runs only here, after every property is assigned; later changes through
            // the public setters are not rechecked.
            ValidaDates();
        }

        private void ValidaDates()
        {
            // If either date fails Verify.IsValidDate, the comparison is skipped. Equal dates
            // pass, while a due date one day after the birthday date throws.
            if (Verify.IsValidDate(NewDueDateBase) &&
                Verify.IsValidDate(NewBirthdayDate) &&
                NewDueDateBase > NewBirthdayDate)
            {
                throw new Exception("Data de aniversário não pode ser menor que data de vencimento");
            }
        }
    }
}
