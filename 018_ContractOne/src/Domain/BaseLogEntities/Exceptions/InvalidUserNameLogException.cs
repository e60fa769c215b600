/*
 * Domain error thrown by log validation when a log's user name is null, empty or whitespace; its
 * message is localized through i18n.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.BaseLogEntities.Exceptions
{
    public class InvalidUserNameLogException : DomainException
    {
        public InvalidUserNameLogException()
            : base(DefaultMessage.i18n()) { }

        private static readonly string DefaultMessage = "Usuário do log não informado.";
    }
}
