/*
 * Exception refusing to bill a contract's record because measurement apportionments lack the
 * released-for-billing status. A single id uses the singular template and a collection of ids uses
 * the plural one; both go through i18n.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class MeasurementApportionmentNotReleasedForBillingException : Exception
{
    public MeasurementApportionmentNotReleasedForBillingException(int contractId, int measurementApportionmentId)
        : base(i18n(DefaultMessage, contractId, measurementApportionmentId))
    {
    }

    /// <summary>
    /// The ids are joined with a comma and space into the second argument, so ids 4, 7 and 9 become
    /// "4, 7, 9", and an empty collection yields an empty string.
    /// </summary>
    public MeasurementApportionmentNotReleasedForBillingException(int contractId,
        IEnumerable<int> measurementApportionmentIds)
        : base(i18n(DefaultMessagePlural, contractId, string.Join(", ", measurementApportionmentIds)))
    {
    }

    public MeasurementApportionmentNotReleasedForBillingException(string message) : base(message)
    {
    }

    public MeasurementApportionmentNotReleasedForBillingException(string message, Exception innerException)
        : base(message,
            innerException)
    {
    }

    private static readonly string DefaultMessage =
        "Não é possível faturar registro referente ao contrato [{0}]. Rateio da Medição número [{1}] não está com status [Liberada para Faturamento].";

    private static readonly string DefaultMessagePlural =
        "Não é possível faturar o registro referente ao contrato [{0}]. Há rateio(s) da medição [{1}] sem o status [Liberada para Faturamento].";
}
