/*
 * Domain exception that PayloadStorageConfig throws when payload saving is on but the path is
 * null, empty or whitespace.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.Settings.Exceptions;

public class ExportPathRequiredException : DomainException
{
    private static readonly string DefaultMessage = "Para exportar requisição com falha, é necessário informar um caminho na tela de parâmetros gerais, aba [Contract Web].";

    public ExportPathRequiredException()
        : base(LanguageExtension.i18n(DefaultMessage))
    { }

    /// <summary>
    /// The message is used as given, without i18n.
    /// </summary>
    public ExportPathRequiredException(string message)
        : base(message)
    { }

    public ExportPathRequiredException(string message, Exception innerException)
        : base(message, innerException)
    { }
}
