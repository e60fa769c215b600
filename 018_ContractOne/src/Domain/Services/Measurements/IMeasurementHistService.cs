/*
 * A MeasurementHist contract. Unlike remove and update, Add also takes the user name. Lookups
 * return one record by key, or the full list.
 */
using ContractOne.Domain.Measurements;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Measurements
{
    public interface IMeasurementHistService
    {
        void Add(MeasurementHist measurementHist,string UserName);
        void Remove(MeasurementHist measurementHist);
        void Update(MeasurementHist measurementHist);
        MeasurementHist GetByKey(int id);
        List<MeasurementHist> GetAll();
    }
}
