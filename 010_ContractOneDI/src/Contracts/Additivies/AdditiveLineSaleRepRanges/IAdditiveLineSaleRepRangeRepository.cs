/*
 * Reads sale-report ranges by additive line id and tells whether any range uses a given revenue
 * type id.
 */
namespace ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges {
    using System.Collections.Generic;

    public interface IAdditiveLineSaleRepRangeRepository {
        List<AdditiveLineSaleRepRange> GetSaleRepRangeByAdditiveLineId(int additiveLineId);
        bool ExistSaleRepRangeByRevenueType(int revenueTypeId);
    }
}
