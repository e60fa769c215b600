/*
 * Exception for an installment that is not open. The id constructor passes the default message and
 * the id to i18n; the others take a ready message and an optional inner exception.
 */
using ContractOne.Common.Localizations;
using System;
using static ContractOne.Common.Localizations.LanguageExtension;
namespace ContractOne.Domain.Contracts.ContractLines.Installments.Exceptions
{
    public class InstallmentIsNotOpenException : Exception
    {
        private static readonly string DefaultMessage = "A parcela com código {0} não está aberta.";

        public InstallmentIsNotOpenException(int installmentId) : base(i18n(DefaultMessage, installmentId))
        {
        }

        public InstallmentIsNotOpenException(string message) : base(message)
        {
        }

        public InstallmentIsNotOpenException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
