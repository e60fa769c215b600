/*
 * Describes a single line of an accounting entry, pairing an account and a nature with a decimal
 * amount, a memo, a project and costing-code dimensions; it implements IAccountingEntryLine, the
 * element type of AccountingEntry.Lines.
 */
namespace ContractOne.Business.Accountings
{
    public class AccountingEntryLine : IAccountingEntryLine
    {
        public int LineNum { get; set; }
        public TypeNatureEnum Nature { get; set; }
        public int BranchCode { get; set; }
        public string Account { get; set; }
        public string ShortName { get; set; }
        public decimal Value { get; set; }
        public string LineMemo { get; set; }
        public string ProjectCode { get; set; }
        public string CostingCode { get; set; }
        public string CostingCode2 { get; set; }
        public string CostingCode3 { get; set; }
        public string CostingCode4 { get; set; }
        public string CostingCode5 { get; set; }
    }
}
