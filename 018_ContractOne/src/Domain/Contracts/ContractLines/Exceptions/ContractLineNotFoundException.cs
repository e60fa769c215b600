/*
 * Exception for a contract line that cannot be found. The id constructor localizes the default
 * message through i18n with the number filled in; the other constructors take a ready message.
 */
using System;

using static ContractOne.Common.Localizations.LanguageExtension;
namespace ContractOne.Domain.Contracts.ContractLines.Exceptions
{
    public class ContractLineNotFoundException : Exception
    {
        private static readonly string DefaultMessage = "Linha do contrato Nº [{0}] não encontrada.";

        public ContractLineNotFoundException(int contractLineNumber) : base(i18n(DefaultMessage, contractLineNumber))
        {
        }

        public ContractLineNotFoundException(string message) : base(message)
        {
        }

        public ContractLineNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
