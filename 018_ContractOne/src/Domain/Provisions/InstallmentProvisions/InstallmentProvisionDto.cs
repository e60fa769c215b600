/*
 * Describes one generated installment of a contract line's provision (sequence, due and billing
 * dates, status, total, reference period and optional expression text) and adds derived views over
 * its integer codes. The enum properties and the two predicates are computed on every read from
 * BillingTypeId, RecurrenceType and CalculationTypeId, so changing those ints changes their
 * answers at once.
 */
using System;
using ContractOne.Domain.Contracts.ContractLines;

namespace ContractOne.Domain.Provisions.InstallmentProvisions
{
    public class InstallmentProvisionDto
    {
        public int Id { get; set; }
        public int CompanyId { get; set; }
        public int ContractId { get; set; }
        public int ClassificationId { get; set; }
        public int ClassificationProvisionType { get; set; }
        public bool UseMarketingDocNumbering { get; set; }
        public int ContractLineId { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
        public int BillingTypeId { get; set; }
        public int RecurrenceType { get; set; }
        public int Sequence { get; set; }
        public DateTime DueDate { get; set; }
        public int InstallmentStatusId { get; set; }
        public decimal DocTotal { get; set; }
        public DateTime DateBilling { get; set; }
        public int SourceId { get; set; }
        public string PrjCode { get; set; }
        public string Currency { get; set; }
        public string PaymentMethod { get; set; }
        public int BusinessPlaceId { get; set; }
        public int CalculationTypeId { get; set; }
        public DateTime DueDateBase { get; set; }
        public DateTime ReferenceDate { get; set; }
        public DateTime ReferenceDateInitial { get; set; }
        public DateTime ReferenceDateFinal { get; set; }
        /// <summary>
        /// Both expression strings are declared nullable, so readers must allow for null here.
        /// </summary>
        public string? Expression { get; set; }
        public string? ExpressionFinal { get; set; }
        
        /// <summary>
        /// A plain cast that does not validate: an id with no matching enum member yields an
        /// unnamed value, which makes IsBillingByCalculation false.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum => (BillingTypeEnum)BillingTypeId;
        public RecurrenceTypeEnum RecurrenceTypeEnum => (RecurrenceTypeEnum)RecurrenceType;
        public bool IsBillingByCalculation() => BillingTypeEnum == BillingTypeEnum.Calculation;
        /// <summary>
        /// True only when billing is by calculation and CalculationType.IsFromSystem returns false
        /// for CalculationTypeId; a calculation line whose type it reports as a system type gives
        /// false.
        /// </summary>
        public bool IsCalculationScript() =>
            IsBillingByCalculation() && !ContractOne.Domain.Contracts.ContractLines.CalculationType.IsFromSystem(CalculationTypeId);
    }
}
