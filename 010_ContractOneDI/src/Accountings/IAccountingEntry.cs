/*
 * Shape of an accounting entry header: reference, tax and due dates, a history text and its lines.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Accountings;

public interface IAccountingEntry
{
    DateTime RefDate { get; set; }

    DateTime TaxDate { get; set; }

    DateTime DueDate { get; set; }

    string History { get; set; }

    List<IAccountingEntryLine> Lines { get; set; }
}
