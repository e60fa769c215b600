/*
 * Flat row of accounting data with no behavior, keyed by transaction and line ids and carrying
 * references, string status flags, the three dates, partner and account names and a memo. Unlike
 * AccountingEntryLine, which has a nature and one Value, it keeps debit and credit and their open
 * balances as separate decimals.
 */
namespace ContractOne.Business.Accountings
{
    using System;

    public class AccountingEntryMap
    {
        public int TransId { get; set; }
        public int TransType { get; set; }
        public int LineId { get; set; }
        public int Number { get; set; }
        public string Ref1 { get; set; }
        public string BaseRef { get; set; }
        public string BtfStatus { get; set; }
        public string Closed { get; set; }
        public DateTime RefDate { get; set; }
        public DateTime TaxDate { get; set; }
        public DateTime DueDate { get; set; }
        public string ShortName { get; set; }
        public string LongName { get; set; }
        public string CardName { get; set; }
        public string AcctName { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public decimal BalDueDeb { get; set; }
        public decimal BalDueCred { get; set; }
        public string LineMemo { get; set; }
    }
}
