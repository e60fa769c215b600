/*
 * Exception that PayloadStorageConfig throws when payload saving is on and the given path is not
 * an existing directory.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Settings.Exceptions;

public class InvalidExportDirectoryException : Exception
{
    private static readonly string DefaultMessage = "Diretório para exportar requisição com falha não encontrado. Informe diretório válido na tela de parâmetros gerais, aba [Contract Web].";

    public InvalidExportDirectoryException()
        : base(LanguageExtension.i18n(DefaultMessage))
    { }

    /// <summary>
    /// This constructor and the next one take the message as given, without i18n.
    /// </summary>
    public InvalidExportDirectoryException(string message)
        : base(message)
    { }

    public InvalidExportDirectoryException(string message, Exception innerException)
        : base(message, innerException)
    { }
}
