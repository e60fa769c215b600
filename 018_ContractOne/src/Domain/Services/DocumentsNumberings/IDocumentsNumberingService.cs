/*
 * Lists DocumentsNumbering records filtered by an object-type string.
 */
using ContractOne.Domain.DocumentsNumberings;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.DocumentsNumberings
{
    public interface IDocumentsNumberingService
    {
        List<DocumentsNumbering> GetAll(string objType);
    }
}
