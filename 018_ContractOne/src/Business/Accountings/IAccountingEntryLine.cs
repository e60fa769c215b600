/*
 * Declares one line of an accounting entry, with its debit or credit nature, branch, account,
 * value, memo, project and five costing codes, plus the enum that encodes that nature.
 */
using System.ComponentModel;

namespace ContractOne.Business.Accountings
{
    public interface IAccountingEntryLine
    {
        int LineNum { get; set; }
        TypeNatureEnum Nature { get; set; }
        int BranchCode { get; set; }
        string Account { get; set; }
        string ShortName { get; set; }
        decimal Value { get; set; }
        string LineMemo { get; set; }
        string ProjectCode { get; set; }
        string CostingCode { get; set; }
        string CostingCode2 { get; set; }
        string CostingCode3 { get; set; }
        string CostingCode4 { get; set; }
        string CostingCode5 { get; set; }
    }

    /// <summary>
    /// Define se o centro de custo é na natureza de débito ou crédito
    /// </summary>
    public enum TypeNatureEnum
    {
        /// <summary>
        /// None is 0, the default of an unset Nature, so a line never assigned reads as not
        /// informed rather than as debit or credit.
        /// </summary>
        [Description("Não Informada")]
        None = 0,
        [Description("Débito")]
        Debit = 1,
        [Description("Crédito")]
        Credit = 2
    }
}
