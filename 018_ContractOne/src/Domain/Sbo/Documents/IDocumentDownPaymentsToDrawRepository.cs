/*
 * Lists a document's down payments to draw by DocEntry and object type.
 */
using ContractOne.Common.Sbo.Documents;

namespace ContractOne.Domain.Sbo.Documents;

public interface IDocumentDownPaymentsToDrawRepository
{
    List<DocumentDownPaymentsToDraw> GetByDocEntry(int docEntry, eDocObjectType eDocObjectType);
}
