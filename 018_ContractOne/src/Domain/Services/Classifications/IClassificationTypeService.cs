/*
 * A read-only contract with a single call that returns ClassificationType records as a list.
 */
using ContractOne.Domain.Classifications;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Classifications
{
    public interface IClassificationTypeService
    {
        List<ClassificationType> GetAllClassificationTypes();
    }
}
