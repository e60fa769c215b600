/*
 * Declares two billing entry points over the same inputs. Bill takes the documents first, while
 * BillByBusinessParam takes the progress callback first.
 */
using ContractOne.Domain.Exceptions;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;

public interface IBillingInstallmentService
{
    Task<ContractOneResultResponse> Bill(IEnumerable<DocumentToBillDto> viewModels, Action<int> progressBarArgs);

    Task<ContractOneResultResponse> BillByBusinessParam(
        Action<int> progressBarArgs,
        IEnumerable<DocumentToBillDto> viewModels
    );
}
