/*
 * Answers whether a contract already has a pending or approved down payment by passing the
 * contract id to the repository, which runs the query.
 */
namespace ContractOne.Domain.Contracts;

public class ContractDownPaymentService : IContractDownPaymentService
{

    private readonly IContractDownPaymentRepository _contractDownPaymentRepository;
    public ContractDownPaymentService(IContractDownPaymentRepository contractDownPaymentRepository)
    {
        _contractDownPaymentRepository = contractDownPaymentRepository;
    }

    public bool ExistAnyPendingOrApproved(int contractId)
    {

        return _contractDownPaymentRepository.ExistAnyPendingOrApproved(contractId);
    }
}
