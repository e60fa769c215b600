/*
 * Reports a failure while connecting to the service layer. The one-argument constructor fills
 * DefaultMessage through i18n, passing a line break as {0} and the error text as {1}.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Integration.Sbo.Connections.Exceptions;

public class ServiceLayerConnectionException : Exception
{
    public static readonly string DefaultMessage = "Erro ao realizar conexão com a Service Layer. {0}Erro: {1}";

    public ServiceLayerConnectionException(string messageError) : base(DefaultMessage.i18n(Environment.NewLine, messageError))
    {
    }

    public ServiceLayerConnectionException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
