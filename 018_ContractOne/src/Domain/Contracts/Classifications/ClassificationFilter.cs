/*
 * Supplies an expression tree that selects the classification whose Id equals the given value.
 */
using System.Linq.Expressions;

namespace ContractOne.Domain.Contracts.Classifications;

public class ClassificationFilter
{
    public static Expression<Func<Classification, bool>> GetById(int id) 
        => c => c.Id == id;
}
