/*
 * Read-only source of MeasurementBy entries, listed in full or fetched one by id.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.MeasurementType
{
    public interface IMeasurementByRepository
    {
        IEnumerable<MeasurementBy> GetAll();
        MeasurementBy GetById(int id);
    }
}
