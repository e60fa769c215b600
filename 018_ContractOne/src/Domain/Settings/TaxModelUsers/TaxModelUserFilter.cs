/*
 * Builds LinqToDB predicates over TaxModelUser rows, kept as expression trees for SQL translation.
 */
using LinqToDB;
using System.Linq.Expressions;

namespace ContractOne.Domain.Settings.TaxModelUsers;

public class TaxModelUserFilter
{
    public static Expression<Func<TaxModelUser, bool>> GetById(int id)
    {
        return c => c.Id == id;
    }

    /// <summary>
    /// Both CompanyId and SapUseId must match.
    /// </summary>
    public static Expression<Func<TaxModelUser, bool>> GetByCompanySourceIdAndUsageId(int companySouceId, int usageId)
    {
        return c => c.CompanyId == companySouceId
                 && c.SapUseId == usageId;
    }
}
