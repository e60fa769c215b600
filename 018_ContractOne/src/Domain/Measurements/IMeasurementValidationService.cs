/*
 * Two void checks on a measurement: one against a contract, one on its documents.
 */
using ContractOne.Domain.Contracts;

namespace ContractOne.Domain.Measurements;

public interface IMeasurementValidationService
{
    void ValidateByContract(Measurement measurement, Contract contract);
    void ValidDocumentDocument(Measurement measurement);
}
