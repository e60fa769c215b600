/*
 * Exception listing installments that were not found. Callers pass the ids already joined into one
 * string, which i18n inserts into the default message.
 */
using ContractOne.Common.Localizations;
using System;
using static ContractOne.Common.Localizations.LanguageExtension;
namespace ContractOne.Domain.Contracts.ContractLines.Installments.Exceptions
{
    public class InstallmentsNotFoundException : Exception
    {
        private static readonly string DefaultMessage = "As seguintes parcelas não foram encontradas: {0}";

        public InstallmentsNotFoundException(string installmentIds) : base(i18n(DefaultMessage, installmentIds))
        {
        }

        public InstallmentsNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
