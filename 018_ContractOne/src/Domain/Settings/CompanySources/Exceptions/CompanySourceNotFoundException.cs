/*
 * Thrown when no company source exists for an id. The int constructor puts the id into the
 * template, while the other constructors use the caller's message as given.
 */
using System;

using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Settings.CompanySources.Exceptions;

public class CompanySourceNotFoundException : Exception
{
    public static readonly string DefaultMessage = "Empresa do ContractPlus com o código {0} não encontrada.";

    public CompanySourceNotFoundException(int id)
        : base(GetDefaultMessage(id))
    {
    }

    public CompanySourceNotFoundException(string message)
        : base(message)
    {
    }

    public CompanySourceNotFoundException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    /// <summary>
    /// If i18n throws for any reason, this falls back to string.Format on the untranslated
    /// template, so the constructor still gets a message. For example, id 42 gives the template
    /// with 42 in place of {0}.
    /// </summary>
    private static string GetDefaultMessage(int id)
    {
        try
        {
            return DefaultMessage.i18n(id);
        }
        catch
        {
            return string.Format(DefaultMessage, id);
        }
    }
}
