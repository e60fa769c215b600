/*
 * Document reads: the invoice DocEntry for a given DocEntry, a nullable document by key and object
 * type, and a DocEntry found by integration key and type.
 */
using ContractOne.Common.Sbo.Documents;

namespace ContractOne.Domain.Sbo.Documents;

public interface IDocumentRepository
{
    int GetDocEntryInvoice(int docEntry);

    Document? GetByKey(int docEntry, eDocObjectType eDocObjectType);

    int GetDocumentDocEntryByIntegrationKeyAndTypeAsync(
        eDocObjectType eDocObjectType, 
        int integrationKey, 
        DocumentSboTypeEnum integrationType);
}
