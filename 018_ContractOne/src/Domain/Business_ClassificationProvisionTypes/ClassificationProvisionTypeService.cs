/*
 * Exposes classification provision types read from the repository, either as a full list or one by
 * id. The service keeps no state besides the repository.
 */
using ContractOne.Domain.Contracts.ClassificationProvisionTypes;
using ContractOne.Domain.Contracts.ProcessExceptions;
using ContractOne.Domain.Services.Contracts;
using System.Collections.Generic;

namespace ContractOne.Domain.Business_ClassificationProvisionTypes
{
    public class ClassificationProvisionTypeService : IClassificationProvisionTypeService
    {
        private IClassificationProvisionTypeRepository _classificationProvisionTypeRepository;

        public ClassificationProvisionTypeService(
            IClassificationProvisionTypeRepository classificationProvisionTypeRepository)
        {
            _classificationProvisionTypeRepository = classificationProvisionTypeRepository;
        }

        public List<ClassificationProvisionType> GetAll()
        {
            return _classificationProvisionTypeRepository.GetAll();
        }

        /// <summary>
        /// A null from the repository becomes ClassificationProvisionTypeNotFoundException, so this
        /// method never returns null; GetAll returns the repository's list as it is.
        /// </summary>
        public ClassificationProvisionType GetById(int id)
        {
            return _classificationProvisionTypeRepository.GetById(id) ?? throw new ClassificationProvisionTypeNotFoundException();
        }
    }
}
