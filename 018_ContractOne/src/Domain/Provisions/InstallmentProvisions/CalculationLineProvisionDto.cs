/*
 * A plain data carrier of settable properties describing one contract line to be provisioned:
 * company, contract, classification and line ids, item and business partner codes and names,
 * billing, recurrence and calculation type codes, the line total and base dates; it has no
 * behaviour of its own.
 */
using System;
using ContractOne.Domain.Contracts.ContractLines;

namespace ContractOne.Domain.Provisions.InstallmentProvisions
{
    public class CalculationLineProvisionDto
    {
        public int ContractLineId { get; set; }
        public int CompanyId { get; set; }
        public int ContractId { get; set; }
        public int ClassificationId { get; set; }
        public int ClassificationProvisionType { get; set; }
        public bool UseMarketingDocNumbering { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
        public int BillingTypeId { get; set; }
        public int RecurrenceType { get; set; }
        public decimal LineTotal { get; set; }
        public int SourceId { get; set; }
        public string PrjCode { get; set; }
        public string Currency { get; set; }
        public string PaymentMethod { get; set; }
        public int BusinessPlaceId { get; set; }
        public int CalculationTypeId { get; set; }
        /// <summary>
        /// DueDateBase is non-nullable and reads as DateTime.MinValue when never set, while the two
        /// dates below may be null and need a HasValue check.
        /// </summary>
        public DateTime DueDateBase { get; set; }
        public DateTime? DateBillingBase { get; set; }
        public DateTime? ReferenceDate { get; set; }
        public bool HasMeasurementInPeriod { get; set; }
    }
}
