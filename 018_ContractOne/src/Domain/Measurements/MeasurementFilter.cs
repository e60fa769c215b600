/*
 * Builds LINQ expression trees over Measurement for repository queries: matching by id, by id plus
 * status, or selecting the status column.
 */
using ContractOne.Domain.Measurements.Exceptions;
using System;

using System.Linq.Expressions;

namespace ContractOne.Domain.Measurements
{
    public class MeasurementFilter
    {
        public static Expression<Func<Measurement, bool>> GetById(int id)
        {
            return c => c.Id == id;
        }
  
        public static Expression<Func<Measurement, bool>> GetByIdAndStatus(int id, MeasurementStatusEnum measurementStatus)
        {
            // The enum is cast to int because the stored column is StatusId, so the whole
            // predicate stays translatable to a query.
            return  c => c.Id == id && c.StatusId == (int)measurementStatus;
        }
        
        public static Expression<Func<Measurement, int>> GetStatusField()
        {
            return  c => c.StatusId;
        }
    }
}
