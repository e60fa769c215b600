/*
 * Generic contract that builds a marketing document of type SapDocument for an owner user and sets
 * its approval template.
 */
using ContractOne.Domain.Users;

namespace ContractOne.Domain.Sbo.Documents;

public interface ISboMarketingDocument<SapDocument>
{
    SapDocument GetSboMarketingDocument(User OwnerDocument, int ProcessId);
    SapDocument GetSboMarketingDocumentForUpdate(User OwnerDocument);

    void SetApprovalTemplate(SapDocument sapDocument, string comments);
}
