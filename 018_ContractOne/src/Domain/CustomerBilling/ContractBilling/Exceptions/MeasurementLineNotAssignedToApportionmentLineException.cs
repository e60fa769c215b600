/*
 * Exception stating that a measurement line was not assigned to an apportionment line. The
 * parameterless constructor sends the default text through i18n, while the others pass a caller's
 * message and optional inner exception to Exception.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class MeasurementLineNotAssignedToApportionmentLineException : Exception
{
    private static readonly string DefaultMessage = "Linha da medição não foi atribuída à linha do rateio da medição.";

    public MeasurementLineNotAssignedToApportionmentLineException() : base(DefaultMessage.i18n())
    {
    }

    public MeasurementLineNotAssignedToApportionmentLineException(string message) : base(message)
    {
    }

    public MeasurementLineNotAssignedToApportionmentLineException(string message, Exception innerException) : base(
        message, innerException)
    {
    }
}
