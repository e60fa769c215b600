/*
 * Four financial tab states, from AllowInstallments to Billed, numbered zero to three by default.
 */
namespace ContractOne.UI.Helpers.Enums;

public enum TabFinancialEnum
{
    AllowInstallments,
    AllowMeasurements,
    Bill,
    Billed
}
