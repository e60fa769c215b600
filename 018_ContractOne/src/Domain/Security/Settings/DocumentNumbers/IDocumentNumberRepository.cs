/*
 * Declares reading document numbering per object type, creating and updating it, listing all
 * entries, and setting the next number for a code.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Security.Settings.DocumentNumbers;

public interface IDocumentNumberRepository
{
    DocumentNumber GetByDocType(ObjectType objType);

    void Update(DocumentNumber documentNumber);

    void Create(DocumentNumber documentNumber);

    void GenerateNextNumber(int next, int code);

    List<DocumentNumber> All();
}
