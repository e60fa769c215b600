using ContractOne.DI.Archives;
using ContractOne.DI.Archives.Repositories;
using ContractOne.DI.Factory;

namespace ContractOne.Infra.Archives;

/// <summary>
/// Repository for archives, read by primary key.
/// </summary>
public class ArchiveRepository : IArchiveRepository
{
    public Archive Get(int id) => DBContractOne.GetByKey<Archive>(id);

    public void Add(Archive archive) => archive.Add();

    public void Update(Archive archive) => archive.Update();
}
