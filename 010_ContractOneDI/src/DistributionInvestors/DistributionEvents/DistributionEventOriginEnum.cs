/*
 * Enumerates where a distribution event came from, values 0 to 4, then adds aliases, so 9 names
 * share 5 values. Manual, ReleaseType and Individual all equal 1, and ToString on 1 may return any
 * of those three names.
 */
using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.DistributionEvents
{
    public enum DistributionEventOriginEnum
    {
        [Description("Não Informado")]
        None = 0,
        [Description("Manual")]
        Manual = 1,
        [Description("Lançamento Contábil")]
        AccountingEntry = 2,
        [Description("Planilha")]
        Spreadsheet = 3,
        [Description("Integração")]
        Integration = 4,
        // Names the event screens use for the same origins.
        [Description("Manual")]
        ReleaseType = Manual,
        [Description("Manual")]
        Individual = Manual,
        [Description("Lançamento Contábil")]
        Transaction = AccountingEntry,
        [Description("Planilha")]
        Sheet = Spreadsheet
    }
}
