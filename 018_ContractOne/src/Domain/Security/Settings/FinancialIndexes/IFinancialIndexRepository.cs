/*
 * Declares key lookup, full listing, add, update and delete for financial indexes.
 */
namespace ContractOne.Domain.Security.Settings.FinancialIndexes;

public interface IFinancialIndexRepository
{
    FinancialIndex GetByKey(int id);

    IEnumerable<FinancialIndex> GetAll();

    void Add(FinancialIndex financialIndex);

    void Update(FinancialIndex financialIndex);

    void Delete(FinancialIndex financialIndex);
}
