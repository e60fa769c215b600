/*
 * Maps an InvoiceStatusEnum to a localized description; any value without its own arm yields
 * string.Empty rather than throwing.
 */
using ContractOne.Common.Localizations;
using SAPbobsCOM;

namespace ContractOne.DI.Contracts.Billings
{
    public static class InvoiceStatusExtensions
    {
        public static string GetDescription(this InvoiceStatusEnum status) => status switch
        {
            InvoiceStatusEnum.Open => LanguageExtension.i18n("Aberta"),
            InvoiceStatusEnum.Closed => LanguageExtension.i18n("Fechada"),
            InvoiceStatusEnum.Canceled => LanguageExtension.i18n("Cancelada"),
            InvoiceStatusEnum.Returned => LanguageExtension.i18n("Devolvida"),
            _ => string.Empty,
        };
    }
}
