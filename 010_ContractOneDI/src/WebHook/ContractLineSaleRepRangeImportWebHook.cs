/*
 * Payload shape for one sale report range of a line: value band, percent, revenue type and
 * effective dates.
 */
using System;

namespace ContractOne.DI.WebHook
{
    public class ContractLineSaleRepRangeImportWebHook
    {
        public decimal initialValue { get; set; }
        public decimal endValue { get; set; }
        public decimal percent { get; set; }
        public int revenueTypeId { get; set; }
        public DateTime effectiveDateInitial { get; set; }
        public DateTime effectiveDateFinal { get; set; }
    }
}
