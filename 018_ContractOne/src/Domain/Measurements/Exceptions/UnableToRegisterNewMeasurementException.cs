/*
 * Thrown when a new measurement can't be registered because the contract, whose id goes to i18n,
 * has passed its completion date.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.Domain.Measurements.Exceptions;

public class UnableToRegisterNewMeasurementException : Exception
{
    public UnableToRegisterNewMeasurementException(int contractId) : base("Não é possível cadastrar nova medição, contrato Nº[{0}] ultrapassou a data de conclusão".i18n(contractId)){}
}
