/*
 * A read-only contract for ClassificationProvisionType records: the full list, or one record by
 * id.
 */
using ContractOne.Domain.Contracts.ClassificationProvisionTypes;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IClassificationProvisionTypeService
    {
        List<ClassificationProvisionType> GetAll();
        ClassificationProvisionType GetById(int id);
    }
}
