/*
 * Raised when writing a file fails. The one-argument constructor puts the file path into a
 * localized message template.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.Domain.Exceptions.Helpers;

public class FileSaveException : DomainException
{
    private static readonly string DefaultMessage = "Erro ao salvar o arquivo: {0}.";

    public FileSaveException(string filePath) : base(LanguageExtension.i18n(DefaultMessage, filePath))
    {
    }

    public FileSaveException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
