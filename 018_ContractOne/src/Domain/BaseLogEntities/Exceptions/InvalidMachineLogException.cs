/*
 * Domain error thrown by log validation when a log's machine name is null, empty or whitespace;
 * its message is localized through i18n.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.BaseLogEntities.Exceptions
{
    public class InvalidMachineLogException : DomainException
    {
        public InvalidMachineLogException()
            : base(DefaultMessage.i18n()) { }

        private static readonly string DefaultMessage = "Máquina do log não informada.";
    }
}
