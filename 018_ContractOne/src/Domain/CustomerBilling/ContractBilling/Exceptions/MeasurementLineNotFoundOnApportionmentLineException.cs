/*
 * Exception for a measurement line that cannot be found for an apportionment line. The two-int
 * constructor gives i18n the default template with the measurement line ID for {0} and the
 * apportionment line ID for {1}. The other constructors pass a message straight to Exception.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

public class MeasurementLineNotFoundOnApportionmentLineException : Exception
{
    private static readonly string DefaultMessage = "Linha de medição com ID [{0}] não encontrada para a linha de rateio da medição com ID [{1}].";

    public MeasurementLineNotFoundOnApportionmentLineException(int measurementLineId, int measurementApportionmentLineId) : base(
        DefaultMessage.i18n(measurementLineId, measurementApportionmentLineId))
    {
    }

    public MeasurementLineNotFoundOnApportionmentLineException(string message) : base(message)
    {
    }

    public MeasurementLineNotFoundOnApportionmentLineException(string message, Exception innerException) : base(
        message, innerException)
    {
    }
}
