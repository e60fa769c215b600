/*
 * Offers the same two reads as the range repository, plus a step that builds ranges from an
 * additive line and one that saves a supplied list of ranges into that line.
 */
namespace ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges {
    using System.Collections.Generic;

    public interface IAdditiveLineSaleRepRangeService {
        List<AdditiveLineSaleRepRange> GetSaleRepRangeByAdditiveLineId(int additiveLineId);
        bool ExistSaleRepRangeByRevenueType(int revenueTypeId);
        List<AdditiveLineSaleRepRange> CreateRangesBy(ContractAdditiveLine additiveLine);
        void SaveInAdditiveLine(ContractAdditiveLine additiveLine, List<AdditiveLineSaleRepRange> tempRanges);
    }
}
