/*
 * Raised when retries run out. The localized message joins the inner exception's message, a line
 * break and the attempt count, and the inner exception is kept.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.Domain.Helpers.Retry;

public class RetryAttemptException : Exception
{
    private static readonly string DefaultMessage = "{0}{1}Quantidade de tentativas: {2}";

    public RetryAttemptException(int attemptCount, Exception innerException)
        : base(LanguageExtension.i18n(DefaultMessage, innerException.Message, Environment.NewLine, attemptCount), innerException)
    {
    }

    public RetryAttemptException(string message, Exception innerException)
        : base(message, innerException) { }

}
