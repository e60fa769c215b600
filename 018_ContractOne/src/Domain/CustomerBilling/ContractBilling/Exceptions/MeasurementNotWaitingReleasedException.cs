/*
 * Exception for releasing a measurement that is not awaiting release. The int constructor passes
 * i18n the default template with the measurement id for {0}, and the other constructors forward a
 * given message unchanged.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class MeasurementNotWaitingReleasedException : Exception
{
    private static readonly string DefaultMessage = "A medição [{0}] não está aguardando liberação. Liberação disponível apenas para medições aguardando liberação.";

    public MeasurementNotWaitingReleasedException(int measurementId) : base(DefaultMessage.i18n(measurementId))
    {
    }

    public MeasurementNotWaitingReleasedException(string message) : base(message)
    {
    }

    public MeasurementNotWaitingReleasedException(string message, Exception innerException) : base(
        message, innerException)
    {
    }
}
