/*
 * Builds an expression tree, not a delegate, that matches a CompanySource by Id.
 */
using System.Linq.Expressions;

namespace ContractOne.Domain.Settings.CompanySources
{
    public class CompanySourceFilter
    {
        public static Expression<Func<CompanySource, bool>> GetById(int id) =>
            c => c.Id == id;
    }
}
