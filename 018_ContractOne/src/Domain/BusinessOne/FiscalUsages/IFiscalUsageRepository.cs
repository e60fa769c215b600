/*
 * Lists every FiscalUsage or fetches one by id.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.FiscalUsages
{
    public interface IFiscalUsageRepository
    {
        List<FiscalUsage> GetAll();

        FiscalUsage GetById(int id);
    }
}
