/*
 * Holds a contract line id, a date range and a status id as filter values, with no checks.
 */
using System;

namespace ContractOne.Domain.Contracts.ContractLines.Installments
{
    public class InstallmentFilterModel
    {
        public int ContractLineId { get; set; }
        public DateTime InitialDate { get; set; }
        public DateTime FinalDate { get; set; }
        public int StatusId { get; set; }
    }
}
