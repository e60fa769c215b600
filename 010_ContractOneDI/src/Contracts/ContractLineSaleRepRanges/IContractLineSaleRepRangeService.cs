/*
 * Repeats the repository's two reads and adds two steps: building ranges from a ContractLine, and
 * saving a temporary range list into a line. This is the same pattern the negotiation service
 * uses.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractLineSaleRepRanges
{
    public interface IContractLineSaleRepRangeService
    {
        List<ContractLineSaleRepRange> GetSaleRepRangeByCntLineId(int contractLineId, DateTime effDateInitial, DateTime effDateFinal);
        bool ExistSaleRepRangeByRevenueType(int revenueTypeId);
        List<ContractLineSaleRepRange> CreateRangesBy(ContractLine contractLine);
        void SaveInContractLine(ContractLine contractLine, List<ContractLineSaleRepRange> tempRanges);
    }
}
