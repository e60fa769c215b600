/*
 * Exception for an apportionment document not released for billing. The (id, contractId)
 * constructor fills {0} and {1} of the default message in that order through i18n, while the other
 * two constructors use the caller's message unchanged.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;

public class MeasurementApportionmentDoesNotAllowedToBillException : Exception
{
    private static readonly string DefaultMessage = "O Documento Nº{0}, do contrato Nº{1} não está liberado para faturar";

    public MeasurementApportionmentDoesNotAllowedToBillException(int id, int contractId) : base(DefaultMessage.i18n(id, contractId)) { }
    public MeasurementApportionmentDoesNotAllowedToBillException(string message) : base(message) { }
    public MeasurementApportionmentDoesNotAllowedToBillException(string message, Exception innerException) : base(message, innerException) { }
}
