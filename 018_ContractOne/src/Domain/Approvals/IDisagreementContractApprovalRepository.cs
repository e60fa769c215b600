/*
 * Declares storage for DisagreementContractApproval: add, remove, update, fetch by id and list
 * all.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Approvals
{
    public interface IDisagreementContractApprovalRepository
    {
        void Add(DisagreementContractApproval disagreementContractApproval);
        void Remove(DisagreementContractApproval disagreementContractApproval);
        void Update(DisagreementContractApproval disagreementContractApproval);
        DisagreementContractApproval GetById(int id);
        List<DisagreementContractApproval> GetAll();

        /// <summary>
        /// For the same disagreement contract id, one lookup returns every approval as a list and
        /// the next returns a single approval.
        /// </summary>
        List<DisagreementContractApproval> GetByListDisagreementContractId(int disagreementContractId);
        DisagreementContractApproval GetByDisagreementContractId(int disagreementContractId);
    }
}
