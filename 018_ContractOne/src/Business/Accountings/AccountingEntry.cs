/*
 * Holds one accounting entry with its reference, tax and due dates, a history text and its lines;
 * the constructor starts Lines as an empty list so callers can add to it at once.
 */
namespace ContractOne.Business.Accountings
{
    using System;
    using System.Collections.Generic;

    public class AccountingEntry : IAccountingEntry
    {
        public AccountingEntry()
        {
            this.Lines = new List<IAccountingEntryLine>();
        }
        public System.DateTime RefDate { get; set; }
        public System.DateTime TaxDate { get; set; }
        public System.DateTime DueDate { get; set; }

        public string History { get; set; }

        public List<IAccountingEntryLine> Lines { get; set; }
    }
}
