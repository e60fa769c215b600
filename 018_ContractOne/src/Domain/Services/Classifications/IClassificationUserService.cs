/*
 * A service contract for ClassificationUser records: a batch SaveFromList over a list, single add
 * and remove, a full listing, and a lookup by classification id that returns one record.
 */
using ContractOne.Domain.Classifications;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Classifications
{
    public interface IClassificationUserService
    {
        void SaveFromList(List<ClassificationUser> classificationUsers);
        void Add(ClassificationUser classificationUser);
        void Remove(ClassificationUser classificationUser);
        List<ClassificationUser> GetAll();
        ClassificationUser GetByClassification(int id);
    }
}
