namespace ContractOne.Domain.Billings.InstallmentHists;

/// <summary>
/// Interface que representa as operações de repositório do modelo InstallmentHist.
/// </summary>
public interface IInstallmentHistRepository
{
    /// <summary>
    /// History rows of one installment.
    /// </summary>
    List<InstallmentHist> GetByInstallmentId(int installmentId);
    void Add(InstallmentHist installmentHist);
}
