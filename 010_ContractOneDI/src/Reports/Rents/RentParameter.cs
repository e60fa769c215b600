/*
 * Carries the contract, reference year and selected rent distribution ids for a rent report, and
 * rejects a request that has no distribution selected.
 */
using ContractOne.DI.Reports.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Reports.Rents;

public class RentParameter : IReportParameter
{
    public int ContractId { get; set; }
    public int RefYear { get; set; }

    /// <summary>
    /// Throws when DistributionIds is empty, which it is until a caller fills it.
    /// </summary>
    public void ValidateDistributionIds()
    {
        if (!DistributionIds.Any())
        {
            throw new Exception("É necessário selecionar um registro de distribuição de aluguel");
        }
    }

    public List<int> DistributionIds { get; set; } = new List<int>();
}
