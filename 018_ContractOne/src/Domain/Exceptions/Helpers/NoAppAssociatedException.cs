/*
 * Raised when no application is registered to open a file type. The parameterless constructor
 * fills a localized template whose placeholder is a line break, which splits the message over two
 * lines.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.Domain.Exceptions.Helpers;

public class NoAppAssociatedException : DomainException
{
    private static readonly string DefaultMessage = "Não há aplicativo associado para abrir este tipo de arquivo.{0}Associe um app padrão para a extensão ou instale um leitor adequado.";

    public NoAppAssociatedException() : base(LanguageExtension.i18n(DefaultMessage, Environment.NewLine))
    {
    }

    public NoAppAssociatedException(string message) : base(message) { }

    public NoAppAssociatedException(string message, Exception innerException) : base(message, innerException) { }
}
