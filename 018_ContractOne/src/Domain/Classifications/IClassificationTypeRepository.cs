/*
 * Read-only access through one parameterless call that lists ClassificationType records.
 */
namespace ContractOne.Domain.Classifications
{
    public interface IClassificationTypeRepository
    {
        List<ClassificationType> GetAllClassificationTypes();
    }
}
