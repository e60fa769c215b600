/*
 * Thin layer over IClassificationProductTypeRepository. Reads pass straight through, Save checks
 * every row before any is written, and Remove only edits the list it is given.
 */
using Obberel.DI;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Settings.ClassificationsProductTypes
{
    public class ClassificationProductTypeService : IClassificationProductTypeService
    {
        private readonly IClassificationProductTypeRepository _classificationProductTypeRepository;


        public ClassificationProductTypeService(IClassificationProductTypeRepository classificationProductTypeRepository)
        {
            _classificationProductTypeRepository = classificationProductTypeRepository;
        }

        public ClassificationProductType GetByKey(int id)
        {
            return _classificationProductTypeRepository.GetByKey(id);
        }

        public List<ClassificationProductType> GetByProductType(int typeDocumentId)
        {
            return _classificationProductTypeRepository.GetByProductType(typeDocumentId);
        }

        public List<ClassificationProductType> GetByClassification(int classificationId)
        {
            return _classificationProductTypeRepository.GetByClassification(classificationId);
        }

        public void Save(List<ClassificationProductType> classificationTypeDocuments)
        {
            // ForEach stops at the first row that throws, so one invalid row anywhere means
            // SaveLines is not called for any of them.
            classificationTypeDocuments.ForEach(Validate);

            _classificationProductTypeRepository.SaveLines(classificationTypeDocuments);
        }

        public void Remove(List<ClassificationProductType> classificationTypeDocuments)
        {
            // Drops rows marked DatabaseRecordInactive from the caller's list in place, without
            // calling the repository.
            classificationTypeDocuments.RemoveAll(type => type.StateRecord == eState.DatabaseRecordInactive);
        }

        private void Validate(ClassificationProductType classificationProductType)
        {
            // A row fails when either id is zero or below, or when the name is null or empty.
            if ((decimal)classificationProductType.ClassificationId <= 0) throw new Exception("A classificação não informada");
            if ((decimal)classificationProductType.ProductTypeId <= 0) throw new Exception("Tipo de produto não informado");
            if (string.IsNullOrEmpty(classificationProductType.ProductTypeName)) throw new Exception("O Nome do Tipo de produto não informado");
        }
    }
}
