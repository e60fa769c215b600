/*
 * Lists where a distribution event came from: manual input, an accounting entry or a spreadsheet.
 * 0 means not informed.
 */
using System.ComponentModel;

namespace ContractOne.Business.DistributionInvestors.DistributionEvents;

public enum DistributionEventOriginEnum
{
    [Description("Não Informado")]
    None = 0,
    [Description("Manual")]
    Manual = 1,
    [Description("Lançamento Contábil")]
    AccountingEntry = 2,
    [Description("Planilha")]
    Spreadsheet = 3
}
