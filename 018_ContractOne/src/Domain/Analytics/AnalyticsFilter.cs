/*
 * Criteria for the analytics queries: branch, contract, contract type, item type and a date range
 * that defaults to the year ending today when the filter is built. AnalyticService uses the
 * optional financial dates in place of DateBegin/DateEnd, but only for its value queries.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using System;

namespace ContractOne.Domain.Analytics
{
    public class AnalyticsFilter
    {
        public int BranchId { get; set; }
        public ContractTypeEnum ContractType { get; set; }
        public BillingTypeEnum ItemType { get; set; }
        public int ContractId { get; set; }

        public DateTime DateBegin { get; set; } = DateTime.Today.AddYears(-1);
        public DateTime DateEnd { get; set; } = DateTime.Today;

        public DateTime? FinancialDateBegin { get; set; }
        public DateTime? FinancialDateEnd { get; set; }

        /// <summary>
        /// Any contract type other than Customer and Provider makes both of these false, so both
        /// customer and provider figures are loaded.
        /// </summary>
        public bool IsContractTypeCustomer() => ContractTypeEnum.Customer.Equals(ContractType);
        public bool IsContractTypeProvider() => ContractTypeEnum.Provider.Equals(ContractType);
    }
}
