/*
 * Declares reading DocumentTemp entries that match a given one, adding them, and two deletion
 * methods, Delete and DeleteIfExist.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.ScriptsApproval.DocumentsTemp;

public interface IDocumentTempRepository
{
    IEnumerable<DocumentTemp> GetBy(DocumentTemp docTemp);

    void Add(DocumentTemp docTemp);

    void Delete(DocumentTemp docTemp);

    void DeleteIfExist(DocumentTemp docTemp);
}
