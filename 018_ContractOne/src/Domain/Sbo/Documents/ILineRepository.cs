/*
 * Lists a document's lines by DocEntry and document object type.
 */
using ContractOne.Common.Sbo.Documents;

namespace ContractOne.Domain.Sbo.Documents;

public interface ILineRepository
{
    List<Line> GetByDocEntry(int docEntry, eDocObjectType eDocObjectType);
}
