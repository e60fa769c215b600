/*
 * Carries the optional criteria for looking up accounting entries by account, card code and two
 * date ranges, each bound nullable so it can be omitted.
 */
using System;

namespace ContractOne.Business.Accountings
{
    public class AccountingEntryFilters : IAccountingEntryFilters
    {
        public string Account { get; set; }
        public string CardCode { get; set; }
        public DateTime? DueDateStr { get; set; }
        public DateTime? DueDateEnd { get; set; }
        public DateTime? RefDateStr { get; set; }
        public DateTime? RefDateEnd { get; set; }

    }
}
