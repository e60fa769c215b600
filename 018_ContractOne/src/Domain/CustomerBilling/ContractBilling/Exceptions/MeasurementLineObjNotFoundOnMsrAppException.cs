/*
 * Exception saying that simple release needs the measurement line code on the measurement
 * apportionment. The parameterless constructor sends the default text through i18n, and the rest
 * forward a given message to Exception.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class MeasurementLineObjNotFoundOnMsrAppException : Exception
{
    private static readonly string DefaultMessage = "Para liberação simples, é necessário informar o código da linha da medição no rateio da medição.";

    public MeasurementLineObjNotFoundOnMsrAppException() : base(DefaultMessage.i18n())
    {
    }

    public MeasurementLineObjNotFoundOnMsrAppException(string message) : base(message)
    {
    }

    public MeasurementLineObjNotFoundOnMsrAppException(string message, Exception innerException) : base(
        message, innerException)
    {
    }
}
