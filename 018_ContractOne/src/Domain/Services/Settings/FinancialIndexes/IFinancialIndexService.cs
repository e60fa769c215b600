/*
 * Maintains financial indexes and reads the quotations of one index. GetByKey returns a nullable
 * FinancialIndex that callers must check for null, while Delete takes just the int id.
 */
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Settings.FinancialIndexes
{
    public interface IFinancialIndexService
    {
        FinancialIndex? GetByKey(int id);
        IEnumerable<FinancialIndex> GetAll();
        IEnumerable<FinancialIndexQuotation> GetQuotationsByFinancialId(int financialIndexId);
        void Add(FinancialIndex financialIndex);
        void Update(FinancialIndex financialIndex);
        void Delete(int id);
    }
}
