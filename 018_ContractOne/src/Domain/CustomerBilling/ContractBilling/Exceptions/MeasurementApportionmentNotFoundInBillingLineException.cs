/*
 * Exception for a billing line with no measurement apportionment. The two-id constructor gives the
 * line id and then the billing record number to i18n with the template. The string constructors
 * pass their message straight to Exception.
 */
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class MeasurementApportionmentNotFoundInBillingLineException : Exception
{
    public MeasurementApportionmentNotFoundInBillingLineException(int lineId, int billingId)
        : base(i18n(DefaultMessage, lineId, billingId))
    {
    }

    public MeasurementApportionmentNotFoundInBillingLineException(string message) : base(message)
    {
    }

    public MeasurementApportionmentNotFoundInBillingLineException(string message, Exception innerException)
        : base(message,
            innerException)
    {
    }

    private static readonly string DefaultMessage =
        "Não encontrado rateio da medição na linha [0] do registro para faturamento número [1].";
}
