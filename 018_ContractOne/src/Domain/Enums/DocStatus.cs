/*
 * Each value is a char code, so a status character casts straight to the enum.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Enums
{
    public enum DocStatus
    {
        [Description("C")]
        Close = 'C',
        [Description("O")]
        Open = 'O'
    }
}
