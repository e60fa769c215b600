/*
 * Persists links between classifications and product types through DBContractOne. Lookups by key,
 * product type or classification use its static helpers. Writes first set DBName from the instance
 * built in the constructor, then call the entity's Add or Update. Remove reloads the stored record
 * by Id, marks it Removed and removes that reloaded copy, so only the argument's Id is used.
 * SaveLines hands the whole list to a single adapter.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.ClassificationsProductTypes;
using System.Collections.Generic;
using Obberel.DI;
namespace ContractOne.Infra.Settings
{
  public class ClassificationProductTypeRepository : IClassificationProductTypeRepository
  {
    /// <summary>
    /// Created once per repository and read only for DataBaseName when adding or updating.
    /// </summary>
    private readonly DBContractOne _db;

    public ClassificationProductTypeRepository()
    {
      _db = new DBContractOne();
    }

    public ClassificationProductType GetByKey(int id)
    {
      return DBContractOne.GetByKey<ClassificationProductType>(id);
    }

    public List<ClassificationProductType> GetByProductType(int productTypeId)
    {
      return DBContractOne.GetAll<ClassificationProductType>(new KeyValuePair<string, object>(ClassificationProductType.FieldsName.ProductTypeId, productTypeId));
    }

    public List<ClassificationProductType> GetByClassification(int classificationId)
    {
      return DBContractOne.GetAll<ClassificationProductType>(new KeyValuePair<string, object>(ClassificationProductType.FieldsName.ClassificationId, classificationId));
    }

    public void Add(ClassificationProductType classificationProductType)
    {
      classificationProductType.DBName = _db.DataBaseName;
      classificationProductType.Add();
    }

    public void Update(ClassificationProductType classificationProductType)
    {
      classificationProductType.DBName = _db.DataBaseName;
      classificationProductType.Update();
    }

    public void Remove(ClassificationProductType classificationProductType)
    {
      var classificationProductTypeOld = GetByKey(classificationProductType.Id);

      // The state is set on the reloaded record before Remove is called on that same object.
      classificationProductTypeOld.StateRecord = eState.Removed;

      classificationProductTypeOld.Remove();
    }

    public void SaveLines(List<ClassificationProductType> classificationProductType)
    {
      var _classificationProductType = DBContractOne.CreateObject<ClassificationProductType>();

      _classificationProductType.SaveLines<ClassificationProductType>(classificationProductType);
    }
  }
}
