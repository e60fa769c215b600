/*
 * Declares the header of an accounting entry: reference, tax and due dates, a history text, and
 * the list of lines it owns.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Business.Accountings
{
    public interface IAccountingEntry
    {
        DateTime RefDate { get; set; }
        DateTime TaxDate { get; set; }
        DateTime DueDate { get; set; }
        string History { get; set; }
        List<IAccountingEntryLine> Lines { get; set; }
    }
}
