/*
 * Domain error thrown by log validation when a log's instance number is zero or negative; its
 * message is localized through i18n.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.BaseLogEntities.Exceptions
{
    public class InvalidInstanceLogException : DomainException
    {
        public InvalidInstanceLogException()
            : base(DefaultMessage.i18n()) { }

        private static readonly string DefaultMessage = "Instância do log deve ser maior que zero.";
    }
}
