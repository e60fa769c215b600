/*
 * Applies a Where filter only when condition is true and otherwise returns the query unchanged, so
 * optional filters chain without branching.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ContractOne.Infra.Linq2Db.Databases;

public static class QueryableExtensions
{
    public static IQueryable<T> WhereIf<T>(this IQueryable<T> query, bool condition, Expression<Func<T, bool>> predicate)
    {
        return condition
            ? query.Where(predicate)
            : query;
    }
}
