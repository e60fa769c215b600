/*
 * Lists every LengthMeasure, with no filter parameter.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.MeasurementUnits
{
    public interface ILengthMeasureRepository
    {

        List<LengthMeasure> GetAll();
    }
}
