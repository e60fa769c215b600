using IxreNia.Domain.Exceptions;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

public interface IReleaseInstallmentService
{
    /// <summary>
    /// sourceGroup selects the grouped release path instead of the simple one.
    /// </summary>
    Task<IxreNiaResultResponse> AllowBilling(
        Action<int> progressBarArgs,
        IEnumerable<DocumentToAllowDto> documentToAllowDtos,
        bool sourceGroup);
}
