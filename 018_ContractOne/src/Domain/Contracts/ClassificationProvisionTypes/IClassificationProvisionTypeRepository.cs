/*
 * Read-only lookup of ClassificationProvisionType records: the full list, or one by id.
 */
using ContractOne.Domain.Contracts.ClassificationProvisionTypes;

namespace ContractOne.Domain.Contracts.ClassificationProvisionTypes
{
    public interface IClassificationProvisionTypeRepository
    {
        List<ClassificationProvisionType> GetAll();

        ClassificationProvisionType GetById(int id);
    }
}
