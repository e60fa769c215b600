/*
 * Thrown when a contract has a measurement in a status tied to billing or provisioning. The int
 * constructor passes the contract id to i18n together with a message holding a {0} placeholder.
 * The string constructors use the given message as is.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Measurements.Exceptions;
public class ContractInBillingOrProvisioningProcessException : Exception
{
    private static readonly string DefaultMessage = "O contrato [{0}] está em processo de faturamento ou provisionamento: existe medição com status de pré-medição, pendente de aprovação, em correção, aprovada ou liberada para faturamento.";

    public ContractInBillingOrProvisioningProcessException(int contractId) : base(DefaultMessage.i18n(contractId)) { }
    public ContractInBillingOrProvisioningProcessException(string message): base(message) {}
    public ContractInBillingOrProvisioningProcessException(string message, Exception innerException) : base(message, innerException) { }
}
