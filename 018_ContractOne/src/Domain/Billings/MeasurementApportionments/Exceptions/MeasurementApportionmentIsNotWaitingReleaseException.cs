/*
 * Exception for a pre-invoice that is not waiting for release to billing. The int constructor
 * formats the apportionment id into the default message through i18n, and the other two
 * constructors hand the caller's message straight to Exception.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;

public class MeasurementApportionmentIsNotWaitingReleaseException : Exception
{
    private static readonly string DefaultMessage = "A pré-fatura com código {0} não está aguardando liberação para faturamento.";

    public MeasurementApportionmentIsNotWaitingReleaseException(int measurementApportionmentId) : base(DefaultMessage.i18n(measurementApportionmentId)) { }
    public MeasurementApportionmentIsNotWaitingReleaseException(string message) : base(message) { }
    public MeasurementApportionmentIsNotWaitingReleaseException(string message, Exception innerException) : base(message, innerException) { }
}
