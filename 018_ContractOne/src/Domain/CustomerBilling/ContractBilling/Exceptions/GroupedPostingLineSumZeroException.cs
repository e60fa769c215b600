/*
 * Exception for a grouped posting whose summed line quantities are zero. The parameterless
 * constructor passes the fixed template to i18n with no arguments, and the others use the caller's
 * message.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class GroupedPostingLineSumZeroException : Exception
{
    public GroupedPostingLineSumZeroException()
        : base(i18n(DefaultMessage))
    {
    }

    public GroupedPostingLineSumZeroException(string message) : base(message)
    {
    }

    public GroupedPostingLineSumZeroException(string message, Exception innerException) : base(message,
        innerException)
    {
    }

    private static readonly string DefaultMessage =
        "Erro ao somar linhas para lançamento agrupado, a soma das quantidades é zero.";
}
