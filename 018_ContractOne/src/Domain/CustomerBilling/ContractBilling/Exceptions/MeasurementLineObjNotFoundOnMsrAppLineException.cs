/*
 * Exception saying that grouped release needs the measurement line code on the apportionment line.
 * The parameterless constructor sends the default text through i18n, and the other constructors
 * forward a caller's message and inner exception.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class MeasurementLineObjNotFoundOnMsrAppLineException : Exception
{
    private static readonly string DefaultMessage = "Para liberação agrupada, é necessário informar o código da linha da medição na linha do rateio da medição.";

    public MeasurementLineObjNotFoundOnMsrAppLineException() : base(DefaultMessage.i18n())
    {
    }

    public MeasurementLineObjNotFoundOnMsrAppLineException(string message) : base(message)
    {
    }

    public MeasurementLineObjNotFoundOnMsrAppLineException(string message, Exception innerException) : base(
        message, innerException)
    {
    }
}
