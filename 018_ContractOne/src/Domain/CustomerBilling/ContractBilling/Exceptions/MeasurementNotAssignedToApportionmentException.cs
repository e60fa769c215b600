/*
 * Exception stating that a measurement was not assigned to the measurement apportionment. Without
 * arguments it uses the default text through i18n; otherwise the given message and inner exception
 * go straight to Exception.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class MeasurementNotAssignedToApportionmentException : Exception
{
    private static readonly string DefaultMessage = "Medição não foi atribuída ao rateio da medição.";

    public MeasurementNotAssignedToApportionmentException() : base(DefaultMessage.i18n())
    {
    }

    public MeasurementNotAssignedToApportionmentException(string message) : base(message)
    {
    }

    public MeasurementNotAssignedToApportionmentException(string message, Exception innerException) : base(
        message, innerException)
    {
    }
}
