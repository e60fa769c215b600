/*
 * Thrown when the password for the service layer login is missing. The parameterless constructor
 * uses a built-in Portuguese message passed through i18n. The other constructors use the caller's
 * message as given.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.ServiceLayer.Exceptions
{
    public class ServiceLayerPasswordNotProvidedException : DomainException
    {
        private static readonly string DefaultMessage = "Senha para login na service layer não informada.";

        public ServiceLayerPasswordNotProvidedException() : base(DefaultMessage.i18n())
        {

        }

        public ServiceLayerPasswordNotProvidedException(string message) : base(message)
        {
        }

        public ServiceLayerPasswordNotProvidedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
