/*
 * Domain error thrown by log validation when a log's source record id is null, empty or
 * whitespace; its message is localized through i18n.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.BaseLogEntities.Exceptions
{
    public class InvalidBaseIdLogException : DomainException
    {
        public InvalidBaseIdLogException()
            : base(DefaultMessage.i18n()) { }

        private static readonly string DefaultMessage = "Código do registro de origem do log não informado.";
    }
}
