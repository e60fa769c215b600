/*
 * Validates a contract's classification for measurement. The user is not a parameter, so it must
 * come from elsewhere.
 */
using ContractOne.Domain.Measurements;

namespace ContractOne.Domain.Contracts.Classifications.ClassificationUsers;

public interface IClassificationUserService
{
    void ValidateMeasurementClassificationUser(Contract contract);
}
