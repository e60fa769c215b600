/*
 * Builds LinqToDB predicates over PurchaseTaxModelUser rows, kept as expression trees so they
 * translate to SQL.
 */
using LinqToDB;
using System.Linq.Expressions;

namespace ContractOne.Domain.Settings.TaxModelUsers;

public class PurchaseTaxModelUserFilter
{
    public static Expression<Func<PurchaseTaxModelUser, bool>> GetById(int id)
    {
        return c => c.Id == id;
    }

    /// <summary>
    /// A row matches only when both CompanyId and SapUseId equal the arguments.
    /// </summary>
    public static Expression<Func<PurchaseTaxModelUser, bool>> GetByCompanySourceIdAndUsageId(int companySouceId, int usageId)
    {
        return c => c.CompanyId == companySouceId
                 && c.SapUseId == usageId;
    }
}
