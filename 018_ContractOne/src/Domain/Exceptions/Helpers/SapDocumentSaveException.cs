/*
 * Raised when saving a document fails. The single-string constructor inserts the error text it
 * receives into a localized template, while the other constructor keeps the message as given.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.Domain.Exceptions.Helpers;

public class SapDocumentSaveException : DomainException
{
    private static readonly string DefaultMessage = "Erro ao salvar o documento no SAP: {0}.";

    public SapDocumentSaveException(string messageError)
        : base(LanguageExtension.i18n(DefaultMessage, messageError))
    {
    }

    public SapDocumentSaveException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
