/*
 * Lists the MeasurementLine records for a measurement id.
 */
using ContractOne.Domain.Measurements;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Measurements
{
    public interface IMeasurementLinesService
    {
        List<MeasurementLine> GetByMeasurementId(int id);
    }
}
