/*
 * Service over the same ClassificationProductType records. Unlike the repository, it writes only
 * through lists: Save and Remove each take a batch.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Settings.ClassificationsProductTypes
{
    public interface IClassificationProductTypeService
    {
        ClassificationProductType GetByKey(int id);
        List<ClassificationProductType> GetByProductType(int productTypeId);
        List<ClassificationProductType> GetByClassification(int classificationId);
        void Save(List<ClassificationProductType> classificationProductTypes);
        void Remove(List<ClassificationProductType> classificationProductTypes);
    }
}
