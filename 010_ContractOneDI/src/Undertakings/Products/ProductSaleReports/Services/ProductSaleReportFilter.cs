/*
 * Carries the criteria for querying product sale reports: contract, contract line, period start
 * and end, status and a list of revenue type ids. The constructor copies all six arguments as
 * given, and every property stays settable afterwards.
 */
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports.Services
{
    public class ProductSaleReportFilter
    {
        /// <summary>
        /// Nothing is validated. A null list, a period whose start is after its end, or zero ids
        /// are stored as passed.
        /// </summary>
        public ProductSaleReportFilter(
            int contractId,
            DateTime periodInitial,
            DateTime periodFinal,
            ProductSaleReportStatusEnum status,
            List<int> revenueTypeIds,
            int contractLineId)
        {
            this.ContractId = contractId;
            this.PeriodInitial = periodInitial;
            this.PeriodFinal = periodFinal;
            this.Status = status;
            this.RevenueTypeIds = revenueTypeIds;
            this.ContractLineId = contractLineId;
        }

        /// <summary>
        /// The list reference is kept as passed, not copied, so later changes to the caller's list
        /// show through this property.
        /// </summary>
        public List<int> RevenueTypeIds { get; set; }

        public int ContractId { get; set; }

        public DateTime PeriodInitial { get; set; }

        public DateTime PeriodFinal { get; set; }

        public ProductSaleReportStatusEnum Status { get; set; }

        public int ContractLineId { get; set; }
    }
}
