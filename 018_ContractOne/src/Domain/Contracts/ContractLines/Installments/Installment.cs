/*
 * Models one billing installment of a contract line, mapped to a table through LinqToDB, with enum
 * views over stored int codes. FillByContractLine builds the first installment from a contract
 * line or an additive line. GetNextInstallment clones an installment into the following one, and
 * SetDocTotalOfLastInstallment closes the balance on the final one. Dates are never stepped from
 * the previous installment: each one recomputes its due, billing and reference dates from the
 * private base dates and its Sequence, so those must be set before the refresh methods run.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements.MeasurementLineGuaranteeds;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using static ContractOne.Common.Localizations.LanguageExtension;
namespace ContractOne.Domain.Contracts.ContractLines.Installments
{
    [Table(Name = "IV_C1_Installment")]
    public class Installment
    {
        /// <summary>
        /// Starts with an empty guaranteed-minimum list so callers can add to it without a null
        /// check.
        /// </summary>
        public Installment()
        {
            GuaranteedsMinimum = new List<MeasurementLineGuaranteed>();
        }

        [NotColumn]
        public bool ShouldWaitingAllowSalesOrder { get; set; }
        public List<MeasurementLineGuaranteed> GuaranteedsMinimum { get; set; }
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        [Column]
        public int InstallmentStatusId { get; set; }
        /// <summary>
        /// Typed view over InstallmentStatusId. Setting it writes the int column, which is what the
        /// Set status methods rely on.
        /// </summary>
        [NotColumn]
        public InstallmentStatusEnum InstallmentStatusEnum
        {
            get => (InstallmentStatusEnum)InstallmentStatusId;
            set => InstallmentStatusId = (int)value;
        }

        [Column]
        public int ContractId { get; set; }
        [Column]
        public int ContractLineId { get; set; }
        [Column]
        public string ItemCode { get; set; }
        [Column]
        public string ItemName { get; set; }
        [Column]
        public string CardCode { get; set; }
        [Column]
        public string CardName { get; set; }
        [Column]
        public int DocEntry { get; set; }
        [Column]
        public DateTime DateAdd { get; set; }
        [Column]
        public decimal DocTotal { get; set; }
        [Column]
        public DateTime DueDate { get; set; }
        [Column]
        public int Sequence { get; set; }
        [Column]
        public int MeasurementId { get; set; }
        [Column]
        public int BillingTypeId { get; set; }
        [Column]
        public int RecurrenceType { get; set; }
        /// <summary>
        /// Billing and recurrence follow the same pattern: these enum properties are not columns,
        /// and they read and write the int columns.
        /// </summary>
        [NotColumn]
        public BillingTypeEnum BillingTypeEnum
        {
            get => (BillingTypeEnum)BillingTypeId;
            set => BillingTypeId = (int)value;
        }
        [NotColumn]
        public RecurrenceTypeEnum RecurrenceTypeEnum
        {
            get => (RecurrenceTypeEnum)RecurrenceType;
            set => RecurrenceType = (int)value;
        }
        [Column]
        public string Comments { get; set; }
        [Column]
        public DateTime DateBilling { get; set; }
        [Column]
        public string WhsCode { get; set; }
        [Column]
        public string RepresentativeCode { get; set; }
        [Column]
        public string RepresentativeName { get; set; }

        [Column]
        public int SourceId { get; set; }
        [Column]
        public decimal BaseValue { get; set; }
        [Column]
        public decimal ParticipationValue { get; set; }
        [Column]
        public decimal MinimumValue { get; set; }
        [Column]
        public bool ConfirmsParticipation { get; set; }
        [Column]
        public string Currency { get; set; }
        [Column]
        public DateTime? ReferenceDateInitial { get; set; }
        [Column]
        public DateTime? ReferenceDateFinal { get; set; }
        [Column]
        public int DaysForProrated { get; set; }
        [Column]
        public decimal DiscPercent { get; set; }

        /// <summary>
        /// The date check runs before the discount check, so an installment that fails both reports
        /// the date.
        /// </summary>
        public void Validate()
        {
            AssertInstallmentDateIsValid();
            AssertmDiscPercent();
        }

        public void AssertInstallmentDateIsValid()
        {
            // Only the year is compared, so an unset DueDate (DateTime.MinValue, year 1) fails,
            // while any date from year 2 onward passes.
            if (!(DueDate.Year > DateTime.MinValue.Year))
                throw new Exception(i18n("A data da {0}º parcela do Item: {1} {2} é inválida", Sequence, ItemCode, ItemName));
        }

        public void AssertmDiscPercent()
        {
            // Zero passes; only negative percentages fail, and no upper limit is checked here.
            if (DiscPercent < decimal.Zero)
                throw new Exception(i18n("Percentual de desconto inválido."));
        }

        public bool BillingInstallment()
            => BillingTypeEnum == BillingTypeEnum.Installment;

        /// <summary>
        /// Line-value billing means Recurrence or MeasuredInstallment. For these,
        /// GetInstallmentValue charges the whole line total.
        /// </summary>
        public bool IsBillingByLineValue()
            => IsBillingByRecurrence() || IsBillingByMeasuredInstallment();
        public bool IsBillingByRecurrence()
            => BillingTypeEnum.Recurrence.Equals(BillingTypeEnum);

        public bool IsBillingByMeasuredInstallment()
            => BillingTypeEnum.MeasuredInstallment.Equals(BillingTypeEnum);
        public bool IsNoRecurrence()
            => RecurrenceTypeEnum == RecurrenceTypeEnum.NoRecurrence;
        public bool IsRecurrenceNone()
            => RecurrenceTypeEnum == RecurrenceTypeEnum.None;
        /// <summary>
        /// NoRecurrence and None both count as a single recurrence, which makes GetInstallmentValue
        /// skip splitting the balance.
        /// </summary>
        public bool IsUniqueRecurrence()
            => IsNoRecurrence() || IsRecurrenceNone();

        /// <summary>
        /// Yearly, None and NoRecurrence do not count as per-month recurrences.
        /// </summary>
        public bool IsInstallmentsPerMonth()
            => RecurrenceTypeEnum == RecurrenceTypeEnum.Monthly ||
                RecurrenceTypeEnum == RecurrenceTypeEnum.Bimonthly ||
                RecurrenceTypeEnum == RecurrenceTypeEnum.Trimester ||
                RecurrenceTypeEnum == RecurrenceTypeEnum.Semester;

        public bool IsClosed() =>
            InstallmentStatusEnum == InstallmentStatusEnum.Closed;

        public bool IsOpen() =>
            InstallmentStatusEnum == InstallmentStatusEnum.Open;

        public void SetOpen() =>
            InstallmentStatusEnum = InstallmentStatusEnum.Open;
        public void SetClose() =>
            InstallmentStatusEnum = InstallmentStatusEnum.Closed;
        private void SetCanceled() =>
            InstallmentStatusEnum = InstallmentStatusEnum.Canceled;

        /// <summary>
        /// Base dates from which RefresInstallmentDate recomputes DueDate and DateBilling. They
        /// start at DateTime.MinValue and are set by FillByContractLine or GetNextInstallment
        /// before any refresh runs.
        /// </summary>
        private DateTime _dueDateBase = DateTime.MinValue;
        private DateTime _dateBillingBase = DateTime.MinValue;

        public Installment GetNextInstallment(ContractAdditiveLine line)
        {
            // MemberwiseClone copies every field into the next installment, including status,
            // DocTotal and the private base dates. The lines below reset or recompute the fields
            // that must differ.
            var nextInstallment = (Installment)MemberwiseClone();
            // A shallow clone would share the guaranteed-minimum list with this installment, so
            // the copy gets its own empty list.
            nextInstallment.GuaranteedsMinimum = new List<MeasurementLineGuaranteed>();
            nextInstallment._dueDateBase = line.DueDateBase ?? DateTime.MinValue;
            nextInstallment._dateBillingBase = GetDateBillingBase(line);
            // Sequence is advanced before the refresh calls because both date computations read
            // it. Example: a monthly source at sequence 2 yields sequence 3, with a due date of
            // the base plus two months.
            nextInstallment.Sequence = Sequence + 1;
            nextInstallment.RefresInstallmentDate();
            nextInstallment.RefreshInstallmentDateTerms(line.ReferenceDate ?? DateTime.MinValue);
            // The copy is not yet tied to a document or measurement, so both links are zeroed.
            nextInstallment.DocEntry = 0;
            nextInstallment.MeasurementId = 0;

            return nextInstallment;
        }

        /// <summary>
        /// Without a valid billing base, the billing date tracks the due date.
        /// </summary>
        private static DateTime GetDateBillingBase(ContractAdditiveLine line)
            => (line.DateBillingBase ?? DateTime.MinValue).IsValidDate() ? line.DateBillingBase.Value : line.DueDateBase ?? DateTime.MinValue;

        /// <summary>
        /// Treats the DocTotal already held as the regular installment value. Call it once, on the
        /// last installment, before DocTotal changes. MinimumValue is kept equal to the result.
        /// </summary>
        public void SetDocTotalOfLastInstallment(ContractAdditiveLine line)
        {
            DocTotal = CalcDocTotalOfLastInstallment(line, DocTotal);
            MinimumValue = DocTotal;
        }

        /// <summary>
        /// The last installment absorbs the rounding left by the earlier ones, assuming every
        /// earlier installment had the same docTotal.
        /// </summary>
        private decimal CalcDocTotalOfLastInstallment(ContractAdditiveLine line, decimal docTotal)
            => Math.Round(line.LineTotalBalance, 6) - (docTotal * (Sequence - 1));

        /// <summary>
        /// When dateTerm fails IsValidDate, the reference dates keep their current values, which
        /// for a clone are the source's values.
        /// </summary>
        public void RefreshInstallmentDateTerms(DateTime dateTerm)
        {
            if (!dateTerm.IsValidDate())
                return;

            // Both ends shift by the same recurrence step, so the window stays one month wide.
            // Example: monthly at sequence 2 spans term plus one month to term plus two months.
            // Bimonthly at sequence 2 spans term plus two months to term plus three.
            ReferenceDateInitial = GetNextInstallmentDueDate(dateTerm, Sequence, RecurrenceTypeEnum);
            ReferenceDateFinal = GetNextInstallmentDueDate(dateTerm.AddMonths(1), Sequence, RecurrenceTypeEnum);
        }

        private void RefresInstallmentDate()
        {
            // The time of day is dropped from both dates. The billing date follows the same
            // recurrence steps from its own base.
            DueDate = GetNextInstallmentDueDate(_dueDateBase, Sequence, RecurrenceTypeEnum).Date;
            DateBilling = GetNextInstallmentDueDate(_dateBillingBase, Sequence, RecurrenceTypeEnum).Date;
        }

        /// <summary>
        /// Sequence 1 returns baseDate unchanged and each later sequence adds whole periods to the
        /// same base, so the day does not drift.
        /// </summary>
        public DateTime GetNextInstallmentDueDate(DateTime baseDate, int sequence, RecurrenceTypeEnum recurrenceTypeEnum)
        {
            switch (recurrenceTypeEnum)
            {
                // None keeps the base date for every sequence, so all such installments share one
                // date.
                case RecurrenceTypeEnum.None:
                    return baseDate;
                // NoRecurrence steps monthly, like Monthly. AddMonths clamps to the end of the
                // month, so a base on the 31st at sequence 2 lands on the last day of a 30-day
                // month.
                case RecurrenceTypeEnum.NoRecurrence:
                case RecurrenceTypeEnum.Monthly:
                    return baseDate.AddMonths(sequence - 1);
                case RecurrenceTypeEnum.Yearly:
                    return baseDate.AddYears(sequence - 1);
                case RecurrenceTypeEnum.Bimonthly:
                    return baseDate.AddMonths((sequence - 1) * 2);
                case RecurrenceTypeEnum.Trimester:
                    return baseDate.AddMonths((sequence - 1) * 3);
                case RecurrenceTypeEnum.Semester:
                    return baseDate.AddMonths((sequence - 1) * 6);
                // Recurrence values not listed above also return baseDate unchanged.
                default:
                    return baseDate;
            }
        }

        /// <summary>
        /// The same steps for a contract line (its due-date base is never null).
        /// </summary>
        public Installment GetNextInstallment(ContractLine line)
        {
            var nextInstallment = (Installment)MemberwiseClone();
            nextInstallment.GuaranteedsMinimum = new List<MeasurementLineGuaranteed>();
            nextInstallment._dueDateBase = line.DueDateBase;
            nextInstallment._dateBillingBase = GetDateBillingBase(line);
            nextInstallment.Sequence = Sequence + 1;
            nextInstallment.RefresInstallmentDate();
            nextInstallment.RefreshInstallmentDateTerms(line.ReferenceDate ?? DateTime.MinValue);
            nextInstallment.DocEntry = 0;
            nextInstallment.MeasurementId = 0;

            return nextInstallment;
        }

        /// <summary>
        /// Contract-line counterpart of the billing base: DateBillingBase when it passes
        /// IsValidDate, otherwise DueDateBase.
        /// </summary>
        private static DateTime GetDateBillingBase(ContractLine line)
            => (line.DateBillingBase ?? DateTime.MinValue).IsValidDate() ? line.DateBillingBase.Value : line.DueDateBase;

        public void SetDocTotalOfLastInstallment(ContractLine line)
        {
            // Example: with a balance of 100, a regular DocTotal of 33.333333 and Sequence 3, the
            // result is 100 − 66.666666 = 33.333334, so the three installments sum to exactly 100.
            DocTotal = Math.Round(line.LineTotalBalance, 6) - (DocTotal * (Sequence - 1));
            MinimumValue = DocTotal;
        }

        /// <summary>
        /// Order matters here. Billing type, recurrence and Sequence are set before
        /// GetInstallmentValue reads them, and both base dates are set before the date refreshes.
        /// The installment starts Open at sequence 1, with MinimumValue equal to its value.
        /// </summary>
        public void FillByContractLine(ContractLine line)
        {
            ItemCode = line.ItemCode;
            ItemName = line.ItemName;
            WhsCode = line.WhsCode;
            SetOpen();
            BillingTypeEnum = line.BillingTypeEnum;
            RecurrenceTypeEnum = line.RecurrenceTypeEnum;
            _dueDateBase = line.DueDateBase;
            _dateBillingBase = GetDateBillingBase(line);
            Sequence = 1;
            SourceId = line.SourceId;
            DocTotal = GetInstallmentValue(line);
            MinimumValue = DocTotal;
            RefresInstallmentDate();
            RefreshInstallmentDateTerms(line.ReferenceDate ?? DateTime.MinValue);
        }

        /// <summary>
        /// Same rule as the additive-line version. Example: a balance of 100 over 3 installments
        /// gives 33.333333 each, and at sequence 3 it gives 100 − 66.666666 = 33.333334. An
        /// InstallmentsTotal of zero or less falls through to the whole balance.
        /// </summary>
        public decimal GetInstallmentValue(ContractLine line)
        {
            if (IsBillingByLineValue())
                return line.LineTotal;

            if (!IsUniqueRecurrence() && line.InstallmentsTotal > 0)
            {
                decimal installmentValue = Math.Round(line.LineTotalBalance / line.InstallmentsTotal, 6);
                // When reached from FillByContractLine with Sequence 1, this branch closes the
                // balance only if InstallmentsTotal is 1, in which case it returns the rounded
                // full balance.
                return Sequence.Equals(line.InstallmentsTotal)
                    ? Math.Round(line.LineTotalBalance, 6) - (installmentValue * (Sequence - 1))
                    : installmentValue;
            }

            return line.LineTotalBalance;
        }

        /// <summary>
        /// Additive-line counterpart. A null DueDateBase or ReferenceDate becomes DateTime.MinValue
        /// before use.
        /// </summary>
        public void FillByContractLine(ContractAdditiveLine line)
        {
            ItemCode = line.ItemCode;
            ItemName = line.ItemName;
            WhsCode = line.WhsCode;
            SetOpen();
            BillingTypeEnum = line.BillingTypeEnum;
            RecurrenceTypeEnum = line.RecurrenceTypeEnum;
            _dueDateBase = line.DueDateBase ?? DateTime.MinValue;
            _dateBillingBase = GetDateBillingBase(line);
            Sequence = 1;
            SourceId = line.SourceId;
            DocTotal = GetInstallmentValue(line);
            MinimumValue = DocTotal;
            RefresInstallmentDate();
            RefreshInstallmentDateTerms(line.ReferenceDate ?? DateTime.MinValue);
        }

        /// <summary>
        /// Recurrence and measured-installment billing charge the full line total on every
        /// installment; installment billing splits the remaining balance (rounded to 6 places, the
        /// last one closing it); single-recurrence lines or lines with no count take the whole balance.
        /// </summary>
        public decimal GetInstallmentValue(ContractAdditiveLine line)
        {
            if (IsBillingByLineValue())
            {
                return line.LineTotal;
            }
            else if (!IsUniqueRecurrence() && (decimal)line.InstallmentsTotal > 0)
            {
                decimal installmentValue = Math.Round(line.LineTotalBalance / (decimal)line.InstallmentsTotal, 6);

                // installmentValue is passed explicitly because DocTotal is not assigned yet when
                // this runs from FillByContractLine.
                if (Sequence.Equals(line.InstallmentsTotal))
                    return CalcDocTotalOfLastInstallment(line, installmentValue);
                else
                    return installmentValue;
            }

            return line.LineTotalBalance;
        }
    }
}
