/*
 * Persists ClassificationProductType rows. They can be looked up by their own id, by product type
 * id or by classification id. Add, Update and Remove work on a single row, and SaveLines takes a
 * whole list.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Settings.ClassificationsProductTypes
{
    public interface IClassificationProductTypeRepository
    {
        ClassificationProductType GetByKey(int id);
        List<ClassificationProductType> GetByProductType(int productTypeId);
        List<ClassificationProductType> GetByClassification(int classificationId);
        void Add(ClassificationProductType classificationProductType);
        void Update(ClassificationProductType classificationProductType);
        void Remove(ClassificationProductType classificationProductType);
        void SaveLines(List<ClassificationProductType> classificationProductTypes);
    }
}
