/*
 * Read-only service that returns all classification types straight from the repository.
 */
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Services.Classifications;
using System.Collections.Generic;

namespace ContractOne.Business.Classifications
{
    public class ClassificationTypeService : IClassificationTypeService
    {
        private IClassificationTypeRepository _classificationTypeRepository;

        public ClassificationTypeService(IClassificationTypeRepository classificationTypeRepository)
        {
            _classificationTypeRepository = classificationTypeRepository;
        }

        /// <summary>
        /// No filtering or caching here; each call reads the repository.
        /// </summary>
        public List<ClassificationType> GetAllClassificationTypes()
        {
            return _classificationTypeRepository.GetAllClassificationTypes();
        }
    }
}
