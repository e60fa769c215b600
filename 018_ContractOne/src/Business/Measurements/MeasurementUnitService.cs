/*
 * Keeps stored measurement units in step with a caller's list and serves unit lists by group or
 * item. Add, Update and Delete each check their argument, Update also confirms the unit exists by
 * UomEntry, and Add and Update call Validate before reaching the repository. SaveFromList compares
 * the incoming list with every stored unit and routes each unit through those same public methods.
 * GetUnits either reshapes _unitMeasureRepository entries into MeasurementUnit objects or asks
 * GetUnitsSapByUnitGroup.
 */
using ContractOne.Domain.BusinessOne.MeasurementUnits;
using ContractOne.Domain.Company;
using ContractOne.Domain.Security.Settings.UnitMeasures;
using ContractOne.Domain.Services.Measurements;
using ContractOne.Domain.Sbo;
using ContractOne.Domain;
using System.Linq;
using System.Collections.Generic;
using System;

namespace ContractOne.Business.Measurements
{
    public class MeasurementUnitService : IMeasurementUnitService
    {
        private readonly ISboRepository _sboRepository;
        private readonly ICompanySourceRepository _companySourceRepository;
        private readonly IMeasurementUnitRepository _msrRepository;
        private readonly IMeasurementUnitRepository _measurementUnitRepository;
        private readonly IUnitMeasureRepository _unitMeasureRepository;

        public MeasurementUnitService(ISboRepository sboRepository, ICompanySourceRepository companySourceRepository,
           IMeasurementUnitRepository measureUnitRepository, IUnitMeasureRepository unitMeasureRepository)
        {
            _companySourceRepository = companySourceRepository;
            _measurementUnitRepository = measureUnitRepository;
            _unitMeasureRepository = unitMeasureRepository;
        }

        public void Add(MeasurementUnit measurementUnit)
        {
            if (measurementUnit.Equals(null) || measurementUnit.Equals(null))
                throw new Exception(MessageService.Message(MessageSystem.UnitMeasureNotFound));

            measurementUnit.Validate();
            _measurementUnitRepository.Add(measurementUnit);
        }

        public void Delete(MeasurementUnit measurementUnit)
        {
            if (measurementUnit.Equals(null) || measurementUnit.Equals(null))
                throw new Exception(MessageService.Message(MessageSystem.UnitMeasureNotFound));

            _measurementUnitRepository.Delete(measurementUnit);
        }

        public void Update(MeasurementUnit measurementUnit)
        {
            if (measurementUnit.Equals(null) || measurementUnit.Equals(null))
                throw new Exception(MessageService.Message(MessageSystem.UnitMeasureNotFound));

            // Existence is checked by UomEntry before validation, so an unknown unit fails with
            // the not-found message even if it would also fail Validate.
            var unitMeasureUpdate = _measurementUnitRepository.GetId(measurementUnit.UomEntry);

            if (unitMeasureUpdate is null)
                throw new Exception(MessageService.Message(MessageSystem.UnitMeasureNotFound));

            measurementUnit.Validate();
            _measurementUnitRepository.Update(measurementUnit);
        }

        public void SaveFromList(List<MeasurementUnit> measurementUnits)
        {
            // All three lists come from this single snapshot taken before anything is written, so
            // the adds below do not change which stored units count as removable.
            List<MeasurementUnit> unitsInDataBase = _measurementUnitRepository.All();

            // Stored units whose UomEntry is absent from the incoming list are deleted, so an
            // empty incoming list removes every stored unit. Example: stored {1, 2} and incoming
            // {2 flagged IsUpdate, 3} give remove {1}, update {2}, add {3}.
            List<MeasurementUnit> unitsToRemove = unitsInDataBase.Where(unit => !measurementUnits.Any(u => u.UomEntry == unit.UomEntry)).ToList();
            // Membership here depends only on the IsUpdate flag, not on whether the unit is
            // stored; incoming units that are already stored but not flagged are left as they are.
            List<MeasurementUnit> unitsToUpdate = measurementUnits.Where(u => u.IsUpdate).ToList();
            List<MeasurementUnit> unitsToAdd = measurementUnits.Where(unit => !unitsInDataBase.Any(u => u.UomEntry == unit.UomEntry)).ToList();

            // Adds run first, then updates, then removals. Each loop stops at the first exception,
            // and changes already handed to the repository before that point are not undone here.
            AddUnits(unitsToAdd);
            UpdateUnits(unitsToUpdate);
            RemoveUnits(unitsToRemove);
        }


        private void RemoveUnits(List<MeasurementUnit> unitsToRemove)
        {
            foreach (var u in unitsToRemove)
            {
                Delete(u);
            }
        }

        private void UpdateUnits(List<MeasurementUnit> unitsToUpdate)
        {
            foreach (var u in unitsToUpdate)
            {
                Update(u);
            }
        }

        private void AddUnits(List<MeasurementUnit> unitsToAdd)
        {
            foreach (var u in unitsToAdd)
            {
                Add(u);
            }
        }

        public List<MeasurementUnit> GetUnits(int ugpEntry, string itemCode)
        {
            // With -1 the units come from _unitMeasureRepository, and itemCode is not used.
            if (ugpEntry.Equals(-1))
            {
                List<MeasurementUnit> measurementUnitsList = new List<MeasurementUnit>();
                foreach (var row in _unitMeasureRepository.GetAll())
                {
                    // Deduplicates by symbol, keeping the first row for each; rows with symbols m,
                    // kg, m give two units. The Any scan makes this quadratic in the row count.
                    if (!measurementUnitsList.Any(c => c.UomCode.Equals(row.Symbol)))
                    {
                        // Every unit built in this branch carries UomEntry -1, so all of them
                        // share the same UomEntry.
                        MeasurementUnit measurementUnit = new MeasurementUnit()
                        {
                            UomEntry = -1,
                            UomCode = row.Symbol,
                            UomName = row.Name
                        };
                        
                        measurementUnitsList.Add(measurementUnit);
                    }

                }
                return measurementUnitsList;
            }
            else
            {
                // For any other ugpEntry the value itself is not passed on; the lookup uses only
                // itemCode.
                return _measurementUnitRepository.GetUnitsSapByUnitGroup(itemCode);
            }
        }
    }
}
