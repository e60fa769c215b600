/*
 * Declares the base billing contract: it takes documents to bill, a progress callback and the
 * notGenerateDocSap flag, and returns a result response.
 */
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;

public interface IBillingInstallmentBase
{
    Task<ContractOneResultResponse> Bill(Action<int> progressBarArgs, IEnumerable<DocumentToBillDto> msrAppsViewModels, bool notGenerateDocSap);
}
