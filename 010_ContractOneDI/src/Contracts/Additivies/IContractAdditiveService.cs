/*
 * Covers additives beyond the repository's get, add and update. It adds AddAdditive and
 * UpdateAdditiveAndLines, a resend to approval and a Corrected step. It also checks a contract's
 * classification user, the lines' reference dates, and multiple-adjustment or partner-change
 * additives, and it clones an additive line.
 */
namespace ContractOne.DI.Contracts.Additivies {
    public interface IContractAdditiveService {
        ContractAdditive GetAdditive(int id);

        ContractAdditive GetByKey(int id);

        void Add(ContractAdditive additive);

        void AddAdditive(ContractAdditive additive);

        void Update(ContractAdditive additive);

        void UpdateAdditiveAndLines(ContractAdditive additive);

        void ReSendToApproval(ContractAdditive additive);

        void Corrected(ContractAdditive additive);

        void ValidClassificationUser(int contractId);

        void ValidReferenceDateFromLines(ContractAdditive additive);
        void ValidAdditiveMultipleAdjustmentOrPartnerChange(int contractId);
        ContractAdditiveLine CloneContractAdditiveLine(ContractAdditiveLine contractAdditiveLine);
    }
}
