/*
 * Service counterpart with the same single quotation read as the repository.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.FinancialIndexes
{
    public interface IFinancialIndexQuotationService
    {
        List<FinancialIndexQuotation> GetFinancialQuotation(int financialIndexId, DateTime startDate, DateTime endDate);
    }
}
