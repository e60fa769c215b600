/*
 * Lists DisagreementContractDocument records for one disagreement contract document id.
 */
namespace ContractOne.Domain.Contracts.Disagreement
{
    public interface IDisagreementContractDocument
    {
        List<DisagreementContractDocument> GetDisagreementsContractDocuments(int disagreementContractDocumentId);
    }
}
