/*
 * Gets a document's tax extension by DocEntry and object type; the result can be null.
 */
using ContractOne.Common.Sbo.Documents;

namespace ContractOne.Domain.Sbo.Documents
{
    public interface IDocumentTaxExtensionRepository
    {
        DocumentTaxExtension? GetByKey(int docEntry, eDocObjectType eDocObjectType);
    }
}
