/*
 * Lists the attachments of one disagreement document id.
 */
namespace ContractOne.Domain.Contracts.Disagreement
{
    public interface IDisagreementContractDocumentAttach
    {
        List<DisagreementContractDocumentAttach> GetByDisagreementDocumentId(int disagreementDocId);
    }
}
