/*
 * Adds installment history entries stamped with the server date. Add overwrites any
 * caller-supplied CreatedAt with IServerDate's value before Validate runs. An entry reaches the
 * repository only if Validate does not throw.
 */
using ContractOne.Domain.Common;

namespace ContractOne.Domain.Billings.InstallmentHists;

public class InstallmentHistService(IServerDate serverDate, IInstallmentHistRepository installmentHistRepository) : IInstallmentHistService
{
    public List<InstallmentHist> GetByInstallmentId(int installmentId)
    {
        return installmentHistRepository.GetByInstallmentId(installmentId);
    }

    public void Add(InstallmentHist installmentHist)
    {
        installmentHist.CreatedAt = serverDate.GetServerDate();
        installmentHist.Validate();
        installmentHistRepository.Add(installmentHist);
    }
}
