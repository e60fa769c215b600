/*
 * Exception raised when a measurement line is not found. The numeric constructor formats the
 * number into a localized message; the other constructors pass their message through unchanged.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Measurements.MeasurementLines.Exceptions;

public class MeasurementLineNotFoundException : Exception
{
    /// <summary>
    /// Template passed to i18n, where {0} receives the number given to the constructor.
    /// </summary>
    private static readonly string DefaultMessage = "Linha de medição Nº [{0}] não encontrada.";

    public MeasurementLineNotFoundException(int measurementLineNumber)
        : base(i18n(DefaultMessage, measurementLineNumber)) {
    }

    public MeasurementLineNotFoundException(string message) 
        : base(message){ }

    public MeasurementLineNotFoundException(string message, Exception innerException) 
        : base(message, innerException){ }
}
