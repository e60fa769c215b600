/*
 * Domain exception whose default localized message asks the user to enable the Service Layer
 * parameter in the general settings screen.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.Settings.Exceptions;

public class ServiceLayerRequiredException : DomainException
{
    private static readonly string DefaultMessage = "Utilização da service layer obrigatória. Habilite o parâmetro na tela de parâmetros gerais, aba [Contract Web].";

    public ServiceLayerRequiredException()
        : base(LanguageExtension.i18n(DefaultMessage))
    { }

    /// <summary>
    /// The message is used as given, without i18n.
    /// </summary>
    public ServiceLayerRequiredException(string message)
        : base(message)
    { }

    public ServiceLayerRequiredException(string message, Exception innerException)
        : base(message, innerException)
    { }
}
