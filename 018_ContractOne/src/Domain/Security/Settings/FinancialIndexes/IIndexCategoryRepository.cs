/*
 * Declares a single read that lists every IndexCategory.
 */
namespace ContractOne.Domain.Security.Settings.FinancialIndexes;

public interface IIndexCategoryRepository
{
    List<IndexCategory> GetAllIndexCategories();
}
