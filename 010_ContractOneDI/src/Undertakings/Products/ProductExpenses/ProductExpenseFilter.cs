/*
 * Holds the criteria for searching product expenses: item code, contract, a period range and a
 * period status. The constructor passes the start date through FirstHour and the end date through
 * LastHour. Item code and dates are fixed after construction, while ContractId and PeriodStatus
 * stay settable.
 */
using ContractOne.DI.Contracts;
using Obberel.Framework;
using System;

namespace ContractOne.DI.Undertakings.Products.ProductExpenses
{
    public class ProductExpenseFilter
    {
        public ProductExpenseFilter(string itemCode, 
            int contractId,
            DateTime periodInitial,
            DateTime periodFinal, 
            ProductExpensePeriodStatusEnum periodStatus)
        {
            ItemCode = itemCode;
            ContractId = contractId;
            // The bounds are normalized once, here; the private setters keep callers from
            // replacing them with raw values.
            PeriodInitial = periodInitial.FirstHour();
            PeriodFinal = periodFinal.LastHour();
            PeriodStatus = periodStatus;
        }

        #region Properties
        public string ItemCode { get; private set; }

        public int ContractId { get; set; }

        public DateTime PeriodInitial { get; private set; }

        public DateTime PeriodFinal { get; private set; }

        public ProductExpensePeriodStatusEnum PeriodStatus { get; set; }
        #endregion
    }
}
