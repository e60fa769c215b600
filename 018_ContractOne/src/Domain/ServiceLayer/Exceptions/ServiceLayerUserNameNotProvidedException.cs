/*
 * Thrown when the user name for the service layer login is missing. The parameterless constructor
 * uses a built-in Portuguese message passed through i18n. The other constructors use the caller's
 * message as given.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.ServiceLayer.Exceptions
{
    public class ServiceLayerUserNameNotProvidedException : DomainException
    {
        private static readonly string DefaultMessage = "Usuário para login na service layer não informado.";

        public ServiceLayerUserNameNotProvidedException() : base(DefaultMessage.i18n())
        {

        }

        public ServiceLayerUserNameNotProvidedException(string message) : base(message)
        {
        }

        public ServiceLayerUserNameNotProvidedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
