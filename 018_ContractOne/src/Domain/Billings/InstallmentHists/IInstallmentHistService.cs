/*
 * Declares the service reading history entries by installment Id and adding a new entry.
 */
namespace ContractOne.Domain.Billings.InstallmentHists;

public interface IInstallmentHistService
{
    List<InstallmentHist> GetByInstallmentId(int installmentId);
    void Add(InstallmentHist installmentHist);
}
