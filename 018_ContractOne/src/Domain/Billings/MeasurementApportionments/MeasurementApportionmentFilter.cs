/*
 * Builds predicate expressions that select apportionments either by a single Id or by whether Id
 * appears in a given id collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ContractOne.Domain.Billings.MeasurementApportionments;

public static class MeasurementApportionmentFilter
{
    public static Expression<Func<MeasurementApportionment, bool>> GetById(int id) =>
        c => c.Id == id;
    
    public static Expression<Func<MeasurementApportionment, bool>> GetByIds(IEnumerable<int> ids) =>
        c => ids.Contains(c.Id);
}
