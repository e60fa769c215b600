/*
 * Service contract for Archive records: fetch by id and update; it offers no add.
 */
namespace ContractOne.DI.Archives.Services;
public interface IArchiveService
{
    Archive Get(int id);

    void Update(Archive archive);
}
