/*
 * Lists a document's additional expenses by DocEntry and document object type.
 */
using ContractOne.Common.Sbo.Documents;

namespace ContractOne.Domain.Sbo.Documents;

public interface IDocumentAdditionalExpensesRepository
{
    List<DocumentAdditionalExpenses> GetByDocEntry(int docEntry, eDocObjectType eDocObjectType);
}
