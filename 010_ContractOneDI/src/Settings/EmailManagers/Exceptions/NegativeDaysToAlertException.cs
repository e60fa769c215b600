/*
 * Exception with a fixed translated message for a negative number of days before an alert.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Settings.EmailManagers.Exceptions;

public class NegativeDaysToAlertException : Exception
{
    static readonly string DefaultMessage = "Dias para alerta não pode ser negativo.".i18n();

    public NegativeDaysToAlertException() : base(DefaultMessage)
    {
    }
}
