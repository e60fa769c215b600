/*
 * Recurrence period of a line. NoRecurrence (1) differs from None and its alias Empty (0). Values
 * do not follow period length (Yearly is 3, Bimonthly is 4), so numeric order is not period order.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines;

public enum RecurrenceTypeEnum
{
    [Description("Indefinida")]
    None = 0,

    /// <summary>The name older callers use for None (no recurrence chosen).</summary>
    [Description("Indefinida")]
    Empty = None,

    [Description("Não se aplica")]
    NoRecurrence = 1,

    [Description("Mensal")]
    Monthly = 2,

    [Description("Anual")]
    Yearly = 3,

    [Description("Bimestral")]
    Bimonthly = 4,

    [Description("Trimestral")]
    Trimester = 5,

    [Description("Semestral")]
    Semester = 6
}
