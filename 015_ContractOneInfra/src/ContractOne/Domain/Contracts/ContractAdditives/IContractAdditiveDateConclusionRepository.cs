/*
 * Defines storage operations for additive conclusion-date records: add returning an int, lookup by
 * key or by additive id, removal, update, and a list query tied to contract modification lines.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public interface IContractAdditiveDateConclusionRepository
    {
        public int Add(ContractAdditiveDateConclusion contractAdditiveDateConclusion);

        public ContractAdditiveDateConclusion GetByKey(int id);

        public ContractAdditiveDateConclusion GetByContractAditive(int contractAdditiveId);

        public void Remove(ContractAdditiveDateConclusion contractAdditiveDateConclusion);

        public void Update(ContractAdditiveDateConclusion contractAdditiveDateConclusion);

        /// <summary>
        /// Despite the method name, the second argument is compared with the modification line's
        /// place id, not with any status.
        /// </summary>
        public List<ContractAdditiveDateConclusion> GetByContractModificationIdAndStatus(int contractModificationId, int placeId);
    }
}
