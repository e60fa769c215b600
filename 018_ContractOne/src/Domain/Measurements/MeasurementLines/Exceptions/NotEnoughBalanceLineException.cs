/*
 * Exception with a fixed localized message for a line whose balance is too low; it takes no
 * arguments.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Measurements.MeasurementLines.Exceptions;

public class NotEnoughBalanceLineException : Exception
{
    public NotEnoughBalanceLineException() 
        : base(i18n("Não há saldo suficiente na linha."))
    {
    }
}
