/*
 * Exception raised with a localized message that inserts the contract number, passed through
 * i18n(contractId), as its {0} argument.
 */
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.Measurements.MeasurementExceptions
{
    public class UnableToRegisterNewMeasurementException : System.Exception
    {
        public UnableToRegisterNewMeasurementException(int contractId) : base(
            "Não é possível cadastrar nova medição, contrato Nº[{0}] ultrapassou a data de conclusão".i18n(contractId)
            )
        { }
    }
}
