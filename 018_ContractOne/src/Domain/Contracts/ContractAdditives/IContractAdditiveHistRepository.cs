/*
 * Stores history entries of contract additives and lists them for each additive.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public interface IContractAdditiveHistRepository
    {
        void Add(ContractAdditiveHist contractAdditiveHist);
        void Update(ContractAdditiveHist contractAdditiveHist);
        void Remove(ContractAdditiveHist contractAdditiveHist);
        List<ContractAdditiveHist> GetAllcontractAdditiveHists(int ContractAdditiveId);
        /// <summary>
        /// Overload that takes a HistSourceEnum, the history text and an additive id instead of an
        /// entity; lineId is 0 when omitted.
        /// </summary>
        void Add(HistSourceEnum sourceEnum, string hist, int additiveId, int lineId = 0);
    }
}
