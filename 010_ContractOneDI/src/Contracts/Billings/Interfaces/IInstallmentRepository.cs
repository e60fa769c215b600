/*
 * Reads one installment by id, compares an installment's status (found by id) with a given status,
 * and updates an installment.
 */
using ContractOne.DI.Contracts.Billings.Domain;

namespace ContractOne.DI.Contracts.Billings.Interfaces {
    public interface IInstallmentRepository {
        Installment Get(int installmentId);
        bool IsStatusEqual(int id, InstallmentStatusEnum status);
        void Update(Installment installment);
    }
}
