/*
 * Reads quotations of one financial index between a start and an end date.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.FinancialIndexes
{
    public interface IFinancialIndexQuotationRepository
    {
        List<FinancialIndexQuotation> GetFinancialQuotation(int financialIndexId, DateTime startDate, DateTime endDate);
    }
}
