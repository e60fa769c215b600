/*
 * Exception whose default text says a contract's measurement has already been released for
 * billing. The measurement id fills {0} and the contract id fills {1} when both are passed with
 * the template to i18n.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class MeasurementAlreadyBillingException : Exception
{
    public MeasurementAlreadyBillingException(int measurementId, int contractId)
        : base(i18n(DefaultMessage, measurementId, contractId))
    {
    }
    
    public MeasurementAlreadyBillingException(string message) : base(message)
    {
    }

    public MeasurementAlreadyBillingException(string message, Exception innerException) : base(message,
        innerException)
    {
    }

    private static readonly string DefaultMessage = "A medição Nº{0}, do contrato Nº{1} já foi liberada para faturamento.";
}
