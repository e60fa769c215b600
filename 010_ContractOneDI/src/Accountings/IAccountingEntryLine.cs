/*
 * One line of an accounting entry: account and short name, an amount with a debit or credit
 * nature, branch, project, five costing codes and currency.
 */
using System.ComponentModel;

namespace ContractOne.DI.Accountings;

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

    string Currency { get; set; }

    bool IsNatureCredit();
    bool IsNatureDebit();
}

/// <summary>
/// None (0) is the value of a Nature that was never set; each member carries a Portuguese label in
/// Description.
/// </summary>
public enum TypeNatureEnum
{
    [Description("Não Informada")]
    None = 0,

    [Description("Débito")]
    Debit = 1,

    [Description("Crédito")]
    Credit = 2,
}
