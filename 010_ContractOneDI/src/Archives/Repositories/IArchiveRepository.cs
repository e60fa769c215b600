/*
 * Persistence contract for Archive records: fetch by id, add and update.
 */
namespace ContractOne.DI.Archives.Repositories;

public interface IArchiveRepository
{
    Archive Get(int id);

    void Add(Archive archive);

    void Update(Archive archive);
}
