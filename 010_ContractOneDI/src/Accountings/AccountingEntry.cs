/*
 * Holds one accounting entry's reference, tax and due dates, a history text and its lines; the
 * constructor sets Lines to an empty list so lines can be added without a null check.
 */
using System;
using System.Collections.Generic;


namespace ContractOne.DI.Accountings
{
    public class AccountingEntry : IAccountingEntry
    {
        public AccountingEntry()
        {
            Lines = new List<IAccountingEntryLine>();

        }

        public DateTime RefDate { get; set; }
        public DateTime TaxDate { get; set; }
        public DateTime DueDate { get; set; }
        public string History { get; set; }
        public List<IAccountingEntryLine> Lines { get; set; }
    }
}
