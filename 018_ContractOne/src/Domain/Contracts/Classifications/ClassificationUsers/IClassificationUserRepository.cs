/*
 * Yes/no check for whether a user code is linked to a classification id.
 */
namespace ContractOne.Domain.Contracts.Classifications.ClassificationUsers;

public interface IClassificationUserRepository
{
    bool Exists(int classificationId, string userCode);
}
