using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

/// <summary>
/// Raised when billing is attempted for a record whose source measurement has been cancelled.
/// </summary>
public class MeasurementCanceledBillingException : Exception
{
    public MeasurementCanceledBillingException(int contractId)
        : base(i18n(DefaultMessage, contractId))
    {
    }
    
    public MeasurementCanceledBillingException(string message) : base(message)
    {
    }

    public MeasurementCanceledBillingException(string message, Exception innerException) : base(message,
        innerException)
    {
    }

    private static readonly string DefaultMessage =
        "Não é possível faturar registro referente ao contrato [{0}]. Medição de origem está cancelada.";
}
