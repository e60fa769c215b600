using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements.MeasurementLineGuaranteeds;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using static ContractOne.Common.Localizations.LanguageExtension;
namespace ContractOne.Domain.Contracts.ContractLines.Installments
{
    /// <summary>
    /// Billing installment mapped by linq2db; NotColumn members are computed or transient and never
    /// persisted.
    /// </summary>
    [Table(Name = "IV_C1_Installment")]
    public class Installment
    {
        public Installment()
        {
            // Initialised so callers can add guaranteed minimums without a null check.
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
        /// Typed view over InstallmentStatusId; a stored value with no matching enum member still
        /// casts without error.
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
        /// BillingTypeEnum and RecurrenceTypeEnum wrap integer columns the same way, so setting
        /// either one writes straight to the column.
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
        /// Runs the date check before the discount check, so an installment failing both reports
        /// only the date.
        /// </summary>
        public void Validate()
        {
            AssertInstallmentDateIsValid();
            AssertmDiscPercent();
        }

        public void AssertInstallmentDateIsValid()
        {
            // Rejects any due date still in year 1, which catches an unset DateTime as well as
            // other year-1 dates.
            if (!(DueDate.Year > DateTime.MinValue.Year))
                throw new Exception(i18n("A data da {0}º parcela do Item: {1} {2} é inválida", Sequence, ItemCode, ItemName));
        }

        public void AssertmDiscPercent()
        {
            // A discount of zero is accepted; only negative percentages are rejected.
            if (DiscPercent < decimal.Zero)
                throw new Exception(i18n("Percentual de desconto inválido."));
        }

        public bool BillingInstallment()
            => BillingTypeEnum == BillingTypeEnum.Installment;

        /// <summary>
        /// True for both recurrence billing and measured installment billing.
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
        /// Treats NoRecurrence and None alike as a single billing.
        /// </summary>
        public bool IsUniqueRecurrence()
            => IsNoRecurrence() || IsRecurrenceNone();

        /// <summary>
        /// Only these four recurrence types count as month-based; any other type returns false.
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
        /// <summary>
        /// Private, so cancellation cannot be set from outside this class.
        /// </summary>
        private void SetCanceled() =>
            InstallmentStatusEnum = InstallmentStatusEnum.Canceled;
    }
}
