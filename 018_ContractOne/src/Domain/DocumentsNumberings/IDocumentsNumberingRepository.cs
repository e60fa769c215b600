/*
 * Reads document numbering series for an object code, either one or all of them.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.DocumentsNumberings
{
    public interface IDocumentsNumberingRepository
    {
        DocumentsNumbering GetByObjectCode(string objCode);
        List<DocumentsNumbering> GetAll(string objCode);
    }
}
