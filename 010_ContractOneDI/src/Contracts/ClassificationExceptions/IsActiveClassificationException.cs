/*
 * Exception for a classification that is not active, always carrying one localized message that is
 * resolved once in the static field initializer.
 */
using System;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.ClassificationExceptions;

public class IsActiveClassificationException : Exception
{
    private static readonly string DefaultMessage = LanguageExtension.i18n("Essa classificação não está ativa");
    public IsActiveClassificationException() : base(DefaultMessage)
    {
    }
}
