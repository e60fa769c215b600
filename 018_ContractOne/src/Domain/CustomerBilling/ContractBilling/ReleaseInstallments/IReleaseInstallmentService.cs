/*
 * Declares the release entry point over documents to allow. Its sourceGroup flag matches the one
 * that release strategies receive in CanHandle.
 */
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

public interface IReleaseInstallmentService
{
    Task<ContractOneResultResponse> AllowBilling(
        Action<int> progressBarArgs,
        IEnumerable<DocumentToAllowDto> documentToAllowDtos,
        bool sourceGroup);
}
