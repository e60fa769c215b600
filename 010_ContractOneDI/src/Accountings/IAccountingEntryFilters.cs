/*
 * Search criteria for accounting entries: an account, a partner code and nullable
 * DueDateStr/DueDateEnd and RefDateStr/RefDateEnd pairs.
 */
using System;

namespace ContractOne.DI.Accountings;

public interface IAccountingEntryFilters
{
    string Account { get; set; }

    string CardCode { get; set; }

    DateTime? DueDateStr { get; set; }

    DateTime? DueDateEnd { get; set; }

    DateTime? RefDateStr { get; set; }

    DateTime? RefDateEnd { get; set; }
}
