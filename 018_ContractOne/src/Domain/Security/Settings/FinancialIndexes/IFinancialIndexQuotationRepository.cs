/*
 * Declares reading financial index quotations by key or by index id, and adding, updating or
 * deleting them in batches.
 */
namespace ContractOne.Domain.Security.Settings.FinancialIndexes;

public interface IFinancialIndexQuotationRepository
{
    FinancialIndexQuotation GetByKey(int id);

    IEnumerable<FinancialIndexQuotation> GetByFinancialIndex(int financialIndexId);

    void Add(List<FinancialIndexQuotation> financialIndexQuotations);

    void Update(List<FinancialIndexQuotation> financialIndexQuotations);

    void Delete(List<FinancialIndexQuotation> financialIndexQuotations);
}
