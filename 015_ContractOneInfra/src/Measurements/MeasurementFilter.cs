/*
 * Builds a predicate expression matching a Measurement by its Id, for queries that take expression
 * filters.
 */
using ContractOne.Domain.Measurements;
using System;
using System.Linq.Expressions;

namespace ContractOne.Infra.Measurements
{
    public class MeasurementFilter
    {
        public static Expression<Func<Measurement, bool>> GetById(int id)
        {
            return c => c.Id == id;
        }
    }
}
