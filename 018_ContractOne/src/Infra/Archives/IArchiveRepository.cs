/*
 * Repository for Archive records. Add returns an int, and GetDocumentArquive returns a string for
 * an id.
 */
using System.Collections.Generic;

namespace ContractOne.Infra.Archives
{
    public interface IArchiveRepository
    {
        Archive GetByKey(int id);
        List<Archive> GetAllByKeys(List<int> ids);
        void Remove(int id);
        int Add(Archive archive);
        void Update(Archive archive);
        string GetDocumentArquive(int id);
    }
}
