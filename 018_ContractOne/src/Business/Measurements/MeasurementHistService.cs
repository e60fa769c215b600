/*
 * Records measurement history entries, validating them against a user name on insert and passing
 * every other operation straight to the repository.
 */
using System.Collections.Generic;
using ContractOne.Domain;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Services.Measurements;

namespace ContractOne.Business.Measurements
{
    public class MeasurementHistService : IMeasurementHistService
    {
        private readonly IMeasurementHistRepository _measurementHistRepository;

        public MeasurementHistService(IMeasurementHistRepository measurementHistRepository)
        {
            _measurementHistRepository = measurementHistRepository;
        }

        public void Add(MeasurementHist measurementHist, string UserName)
        {
            // Validate takes the caller's user name, so Add needs it before anything is stored; a
            // failing check stops the insert.
            measurementHist.Validate(UserName);
            _measurementHistRepository.Add(measurementHist);
        }

        public List<MeasurementHist> GetAll()
        {
            return _measurementHistRepository.GetAll();
        }

        public MeasurementHist GetByKey(int id)
        {
            return _measurementHistRepository.GetByKey(id);
        }

        public void Remove(MeasurementHist measurementHist)
        {
            _measurementHistRepository.Remove(measurementHist);
        }

        public void Update(MeasurementHist measurementHist)
        {
            // Update and Remove skip validation entirely, so only Add applies the user-name check.
            _measurementHistRepository.Update(measurementHist);
        }
    }
}
