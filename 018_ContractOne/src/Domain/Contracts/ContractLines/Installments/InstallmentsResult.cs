/*
 * Holds one installment row of a contract line. DueDate and DateBilling are nullable, so callers
 * must handle missing dates. Ids and DocTotal default to zero.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using System;

namespace ContractOne.Domain.Contracts.ContractLines.Installments
{
    public class InstallmentsResult
    {
        public int Id { get; set; }
        public int ContractLineId { get; set; }
        public int InstallmentStatusId { get; set; }
        public DateTime? DueDate { get; set; }
        public DateTime? DateBilling { get; set; }
        public decimal DocTotal { get; set; }
        public int DocEntry { get; set; }
    }
}
