/*
 * Signals that a service-layer connection cannot be set up because a required setting is missing.
 * The public constructor uses DefaultMessage translated through i18n, while the protected ones let
 * subclasses pass their own text.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Integration.Sbo.Connections.Exceptions;

public class MissingServiceLayerParametersException : DomainException
{
    public MissingServiceLayerParametersException() : base(DefaultMessage.i18n())
    {
    }

    protected MissingServiceLayerParametersException(string message) : base(message)
    {
    }

    protected MissingServiceLayerParametersException(string message, Exception innerException) : base(message, innerException)
    {
    }

    public static readonly string DefaultMessage = "Parâmetros obrigatórios para conexão com service layer ausentes.";
}
