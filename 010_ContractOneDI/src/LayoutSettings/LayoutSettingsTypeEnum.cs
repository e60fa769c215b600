/*
 * Layout setting kinds; only QuotationPrintLayout exists beside None.
 */
namespace ContractOne.DI.LayoutSettings;

public enum LayoutSettingsTypeEnum
{
    None                   = 0,
    QuotationPrintLayout   = 1,
}
