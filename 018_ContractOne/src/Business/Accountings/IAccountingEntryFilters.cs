/*
 * Declares the filters for querying accounting entries: account, business partner, and nullable
 * start and end bounds for due dates and reference dates.
 */
using System;

namespace ContractOne.Business.Accountings
{
    public interface IAccountingEntryFilters
    {
        string Account { get; set; }
        string CardCode { get; set; }
        DateTime? DueDateStr { get; set; }
        DateTime? DueDateEnd { get; set; }
        DateTime? RefDateStr { get; set; }
        DateTime? RefDateEnd { get; set; }
    }
}
