/*
 * Releases a batch of installment provisions asynchronously, reporting progress as ints through
 * the supplied callback.
 */
namespace ContractOne.Domain.Provisions.InstallmentProvisions.Releases
{
    public interface IInstallmentProvisionReleaseService
    {
        Task Release(Action<int> progressBarArgs, IEnumerable<InstallmentProvisionDto> provisions,
            InstallmentProvisionReleaseParams releaseParams);
    }
}
