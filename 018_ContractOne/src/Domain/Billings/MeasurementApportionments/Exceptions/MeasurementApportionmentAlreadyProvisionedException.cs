/*
 * Exception for an apportionment document that has already been billed. The two-int constructor
 * puts the document id in {0} and the contract id in {1} of the default message through i18n. The
 * other constructors keep the caller's message.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Billings.MeasurementApportionments.Exceptions;

public class MeasurementApportionmentAlreadyProvisionedException : Exception
{
    private static readonly string DefaultMessage = "O Documento Nº{0}, do contrato Nº{1} já foi faturado.";

    public MeasurementApportionmentAlreadyProvisionedException(int id, int contractId) : base(DefaultMessage.i18n(id, contractId)) { }
    public MeasurementApportionmentAlreadyProvisionedException(string message) : base(message) { }
    public MeasurementApportionmentAlreadyProvisionedException(string message, Exception innerException) : base(message, innerException) { }
}
