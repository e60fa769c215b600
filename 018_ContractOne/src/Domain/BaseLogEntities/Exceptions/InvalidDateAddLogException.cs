/*
 * Domain error thrown by log validation when a log's add date is still default(DateTime); its
 * message is localized through i18n.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.BaseLogEntities.Exceptions
{
    public class InvalidDateAddLogException : DomainException
    {
        public InvalidDateAddLogException()
            : base(DefaultMessage.i18n()) { }

        private static readonly string DefaultMessage = "Data de inclusão do log não informada.";
    }
}
