/*
 * Builds a predicate expression that selects a CompanySource by its Id.
 */
using System;
using System.Linq.Expressions;

namespace ContractOne.Domain.Company
{
    public class CompanySourceFilter
    {
        public static Expression<Func<CompanySource, bool>> GetById(int id)
        {
            return c => c.Id == id;
        }

    }
}
