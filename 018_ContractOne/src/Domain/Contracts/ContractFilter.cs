/*
 * Builds expression predicates that select contracts by one Id or by a set of Ids, for queries
 * that accept expressions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ContractOne.Domain.Contracts;

public static class ContractFilter
{
    public static Expression<Func<Contract, bool>> GetById(int contractId)
        => c => c.Id == contractId;

    public static Expression<Func<Contract, bool>> GetByIds(IEnumerable<int> ids)
        => x => ids.Contains(x.Id);
}
