/*
 * Exception listing apportionment records that were not found. Unlike the other exception classes,
 * its single-string constructor does not use the string as the message: the caller's
 * already-joined id list is formatted into {0} of the default message through i18n.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;

public class MeasurementApportionmentsNotFoundException : Exception
{
    private static readonly string DefaultMessage = "Os seguintes registros para faturamento não foram encontrados: {0}";

    public MeasurementApportionmentsNotFoundException(string apportionmentIds) : base(DefaultMessage.i18n(apportionmentIds))
    {
    }

    public MeasurementApportionmentsNotFoundException(string message, Exception innerException) : base(message, innerException) { }
}
