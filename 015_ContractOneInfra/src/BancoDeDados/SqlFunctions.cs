/*
 * Adds a LIKE predicate that uppercases both operands cast to nvarchar(max), so letter case is
 * ignored.
 */
using LinqToDB;
using LinqToDB.Common;
using LinqToDB.Mapping;
using LinqToDB.Extensions;

namespace ContractOne.Infra.BancoDeDados;

public static class SqlFunctions
{
    [Sql.Expression("Upper(cast({0} as nvarchar(max))) LIKE Upper(cast({1} as nvarchar(max)))", ServerSideOnly = true, IsPredicate = true)]
    public static bool LikeSensitive(string column, string matchExpression)
    {
        // This body runs only if the method is called outside a translated query.
        throw new System.InvalidOperationException();
    }
}
