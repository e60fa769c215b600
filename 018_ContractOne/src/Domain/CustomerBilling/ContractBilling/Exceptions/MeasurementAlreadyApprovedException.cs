/*
 * Exception whose default text states that a contract's measurement is not approved. The two-id
 * constructor hands the measurement id, then the contract id, to i18n in that order, matching {0}
 * and {1}.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class MeasurementAlreadyApprovedException : Exception
{
    public MeasurementAlreadyApprovedException(int measurementId, int contractId)
        : base(i18n(DefaultMessage, measurementId, contractId))
    {
    }

    public MeasurementAlreadyApprovedException(string message) : base(message)
    {
    }

    public MeasurementAlreadyApprovedException(string message, Exception innerException) : base(message,
        innerException)
    {
    }

    private static readonly string DefaultMessage = "A medição Nº{0}, do contrato Nº{1} não está aprovada.";
}
