/*
 * Marks contract document attachments as signed from a list of results, returning a
 * ContractOneResultResponse. It also marks them as sent for a contract id, returning a list of
 * results.
 */
using ContractOne.Domain.Contracts.ContractDocuments;
using ContractOne.Domain.Exeptions;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IContractDocumentAttachmentsService
    {
        ContractOneResultResponse SetContractDocumentAttachsAsSigned(List<ContractDocumentAttachResult> contractDocumentAttachResult);
        List<ContractDocumentAttachResult> SetContractDocumentAttachsAsSent(int contractId);
    }
}
