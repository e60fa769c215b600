/*
 * Manages measurement unit groups: Add and Update validate the group before storing it, Delete
 * removes it directly, and GetById loads a group and then attaches its unit definitions from a
 * second repository.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.MeasurementUnits;
using ContractOne.Domain.Services.Measurements;
using ContractOne.Domain.Sbo;
using SAPbobsCOM;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Company;
using ContractOne.Domain.Extensions;

namespace ContractOne.Business.Measuriment
{
    public class MeasurementGroupService : IMeasurementGroupService
    {
        private ISboRepository _sboRepository;
        private readonly ICompanySourceRepository _companySourceRepository;
        private IMeasurementUnitGroupRepository _msrRepository;
        private IUoMGroupDefinitionRepository _uoMGroupDefinitionRepository;

        public MeasurementGroupService(ISboRepository sboRepository, ICompanySourceRepository repository, IMeasurementUnitGroupRepository msrRepository, IUoMGroupDefinitionRepository uoMGroupDefinitionRepository)
        {
            _sboRepository = sboRepository;
            _companySourceRepository = repository;
            _msrRepository = msrRepository;
            _uoMGroupDefinitionRepository = uoMGroupDefinitionRepository;
        }

        public void Add(MeasurementUnitGroup unit)
        {
            // Validation precedes the repository call so an invalid group is never stored; Update
            // follows the same order.
            unit.Validate();
            _msrRepository.Add(unit);
        }

        public void Update(MeasurementUnitGroup unit)
        {
            unit.Validate();
            _msrRepository.Update(unit);
        }

        public void Delete(MeasurementUnitGroup unit)
        {
            _msrRepository.Delete(unit);
        }

        /// <summary>
        /// A missing group raises ContractOneException with a localized message instead of
        /// returning null, so callers can rely on a non-null result.
        /// </summary>
        public MeasurementUnitGroup GetById(int id)
        {
            var measurement = _msrRepository.GetBy(id);

            if(measurement == null)
                    throw new ContractOneException(MessageService.Message(MessageSystem.GroupOfMeasurementNotFound));
            
            // Lines are loaded separately by the same id, so the returned group carries its
            // definitions only when read through this method.
            measurement.Lines =  _uoMGroupDefinitionRepository.GetIdList(id);
            return measurement;
        }
    }
}
