/*
 * Lists a document's reference information rows by DocEntry and object type.
 */
using ContractOne.Common.Sbo.Documents;

namespace ContractOne.Domain.Sbo.Documents;

public interface IDocumentReferenceInformationRepository
{
    List<DocumentReferenceInformation> GetByDocEntry(int docEntry, eDocObjectType eDocObjectType);
}
