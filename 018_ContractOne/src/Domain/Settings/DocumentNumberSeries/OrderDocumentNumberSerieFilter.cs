/*
 * Builds LinqToDB predicates over OrderDocumentNumberSerie. They are kept as expression trees so
 * queries can translate them to SQL.
 */
using LinqToDB;
using System.Linq.Expressions;

namespace ContractOne.Domain.Settings.DocumentNumberSeries;

public class OrderDocumentNumberSerieFilter
{
    public static Expression<Func<OrderDocumentNumberSerie, bool>> GetById(int id)
    {
        return c => c.Id == id;
    }

    /// <summary>
    /// A row matches only when both company and usage match. Series plays no part in the filter.
    /// </summary>
    public static Expression<Func<OrderDocumentNumberSerie, bool>> GetSerieByCompanySourceAndUsage(int companySourceId, int usageId)
    {
        return c => c.CompanyId == companySourceId
                 && c.UsageId == usageId;
    }
}
