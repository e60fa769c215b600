/*
 * A repository contract with one query, which returns the AdditiveLineSaleRepRange list for an
 * additive line id.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Contracts.ContractAdditives
{
    public interface IAdditiveLineSaleRepRangeRepository
    {
        List<AdditiveLineSaleRepRange> GetSaleRepRangeByAdditiveLineId(int additiveLineId);
    }
}
