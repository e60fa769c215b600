/*
 * Thin service over the down-payment approval sequence repository. It adds a guarded cancel that
 * rejects a sequence that is already Canceled. It also offers pass-through lookup, update and add
 * operations.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Services.Contracts;

namespace ContractOne.Domain.Business_Contracts;

public class ContractDownPaymentApprovalSequenceService : IContractDownPaymentApprovalSequenceService
{
    private readonly IContractDownPaymentSequenceRepository _contractDownPaymentApprovalSequenceRepository;

    public ContractDownPaymentApprovalSequenceService(IContractDownPaymentSequenceRepository contractDownPaymentApprovalSequenceRepository)
    {
        _contractDownPaymentApprovalSequenceRepository = contractDownPaymentApprovalSequenceRepository;
    }

    public void Cancel(ContractDownPaymentApprovalSequence contractDownPaymentApprovalSequence)
    {
        // Throws only when the status is already Canceled. Any other status is changed to Canceled
        // and saved through Update.
        if (contractDownPaymentApprovalSequence.StatusEnum == ContractStatusEnum.Canceled)
        {
            throw new Exception(MessageService.Message(MessageSystem.AdvanceAlreadyCancelled, contractDownPaymentApprovalSequence.ContractDownPaymentId.ToString()));
        }

        contractDownPaymentApprovalSequence.StatusEnum = ContractStatusEnum.Canceled;
        Update(contractDownPaymentApprovalSequence);
    }

    public List<ContractDownPaymentApprovalSequence> GetListByContractDownPaymentId(int ContractDownPaymentId)
    {
        return _contractDownPaymentApprovalSequenceRepository.GetListByContractDownPaymentId(ContractDownPaymentId);
    }

    public void Update(ContractDownPaymentApprovalSequence approvalSequenceUser)
    {
        _contractDownPaymentApprovalSequenceRepository.Update(approvalSequenceUser);
    }

    public void Add(List<ContractDownPaymentApprovalSequence> listApprovalSequenceUser)
    {
        // Adds the items one at a time in list order, and an empty list writes nothing.
        foreach (ContractDownPaymentApprovalSequence approvalSequence in listApprovalSequenceUser)
        {
            _contractDownPaymentApprovalSequenceRepository.Add(approvalSequence);
        }
    }
}
