/*
 * Exception for a measurement that needs a due date. The int constructor hands i18n the default
 * template with the measurement id for {0} and the contract id for {1}. The other two constructors
 * pass a given message through unchanged.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class MeasurementDueDateToAllowNotDefinedException : Exception
{
    private static readonly string DefaultMessage = "Para a medição Nº{0}, do contrato Nº{1}, é necessário definir a data de vencimento.";

    public MeasurementDueDateToAllowNotDefinedException(int measurementId, int contractId) : base(
        DefaultMessage.i18n(measurementId, contractId))
    {
    }

    public MeasurementDueDateToAllowNotDefinedException(string message) : base(message)
    {
    }

    public MeasurementDueDateToAllowNotDefinedException(string message, Exception innerException) : base(message,
        innerException)
    {
    }
}
