/*
 * Reads the sale rep ranges of one contract line within an effective-date window, and checks
 * whether any range uses a given revenue type.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractLineSaleRepRanges
{
    public interface IContractLineSaleRepRangeRepository
    {
        List<ContractLineSaleRepRange> GetSaleRepRangeByCntLineId(int contractLineId, DateTime effDateInitial, DateTime effDateFinal);
        bool ExistSaleRepRangeByRevenueType(int revenueTypeId);
    }
}
