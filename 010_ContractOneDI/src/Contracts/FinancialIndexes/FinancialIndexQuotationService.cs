/*
 * Provides quotation lookup for one index over a date range by forwarding the call to an injected
 * repository, with no logic of its own.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.FinancialIndexes
{
    public class FinancialIndexQuotationService : IFinancialIndexQuotationService
    {
        private readonly IFinancialIndexQuotationRepository _financialIndexQuotationRepository;

        public FinancialIndexQuotationService(IFinancialIndexQuotationRepository financialIndexQuotationRepository)
        {
            _financialIndexQuotationRepository = financialIndexQuotationRepository;
        }

        public List<FinancialIndexQuotation> GetFinancialQuotation(int financialIndexId, DateTime startDate, DateTime endDate)
        {
            // The start and end dates are passed through unchanged; how the range bounds are
            // treated is decided by the repository.
            return _financialIndexQuotationRepository.GetFinancialQuotation(financialIndexId, startDate, endDate);
        }
    }
}
