using ContractOne.DI.Archives;
using ContractOne.DI.Archives.Repositories;
using ContractOne.DI.Factory;

namespace ContractOne.Infra.Archives;

/// <summary>
/// Repository for archives, read by primary key.
/// </summary>
public class ArchiveRepository : ContractOne.DI.Archives.Repositories.IArchiveRepository
{
    public ContractOne.DI.Archives.Archive Get(int id) => DBContractOne.GetByKey<ContractOne.DI.Archives.Archive>(id);

    public void Add(ContractOne.DI.Archives.Archive archive) => archive.Add();

    public void Update(ContractOne.DI.Archives.Archive archive) => archive.Update();
}
