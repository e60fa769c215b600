/*
 * Declares calculation query filters: single ids, a card code and an int status, nullable
 * reference date bounds, and id lists for contracts and classifications.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public interface IDistributionCalculationFilters
    {
        int ContractId { get; set; }
        int UndertakingId { get; set; }
        string CardCode { get; set; }
        int Status { get; set; }
        DateTime? RefDateStart { get; set; }
        DateTime? RefDateEnd { get; set; }
        List<int> ContractIds { get; set; }
        List<int> ClassificationIds { get; set; }
    }
}
