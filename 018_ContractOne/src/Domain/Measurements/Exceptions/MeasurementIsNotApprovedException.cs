/*
 * Thrown when a measurement is not approved. The int constructor passes the measurement id to i18n
 * with a {0} placeholder message, and the others take the caller's message unchanged.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Measurements.Exceptions;

public class MeasurementIsNotApprovedException : Exception
{
    private static readonly string DefaultMessage = "A medição com código [{0}] não está aprovada.";

    public MeasurementIsNotApprovedException(int measurementId) : base(DefaultMessage.i18n(measurementId)) { }
    public MeasurementIsNotApprovedException(string message) : base(message){}
    public MeasurementIsNotApprovedException(string message, Exception inner) : base(message, inner) { }
}
