/*
 * One month of the cash-flow series: its label plus its forecast and actual totals.
 */
namespace ContractOne.Domain.Analytics
{
    public class CashFlowPoint
    {
        public string Month { get; set; }
        public decimal Forecast { get; set; }
        public decimal Actual { get; set; }
    }
    }
