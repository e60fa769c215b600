/*
 * Lists the installments of a document by DocEntry and object type.
 */
using ContractOne.Common.Sbo.Documents;

namespace ContractOne.Domain.Sbo.Documents;

public interface IDocumentInstallmentRepository
{
    List<DocumentInstallment> GetByDocEntry(int docEntry, eDocObjectType eDocObjectType);
}
