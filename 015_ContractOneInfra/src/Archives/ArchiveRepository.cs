using ContractOne.DI.Archives;
using ContractOne.DI.Archives.Repositories;
using ContractOne.DI.Factory;
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Archives;

/// <summary>
/// Repository for archives: the add-on's (ContractOne.DI) archives, read by primary key, and the web API's
/// (ContractOne.Infra.Archives.Archive) through the connection control.
/// </summary>
public class ArchiveRepository : BaseRepository<Archive>, ContractOne.DI.Archives.Repositories.IArchiveRepository, IArchiveRepository
{
    /// <summary>
    /// The add-on builds it without a connection control (it uses the ContractOne.DI members only).
    /// </summary>
    public ArchiveRepository() : base(null)
    {
    }

    public ArchiveRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public ContractOne.DI.Archives.Archive Get(int id) => DBContractOne.GetByKey<ContractOne.DI.Archives.Archive>(id);

    public void Add(ContractOne.DI.Archives.Archive archive) => archive.Add();

    public void Update(ContractOne.DI.Archives.Archive archive) => archive.Update();

    public Archive GetByKey(int id) => GetRecordBy(x => x.Id == id);

    public List<Archive> GetAllByKeys(List<int> ids) => GetListBy(x => ids.Contains(x.Id));

    public void Remove(int id) => ExecuteWithTable(table => table.Where(x => x.Id == id).Delete());

    public int Add(Archive archive) => Add(archive, null);

    public void Update(Archive archive) => Update(archive, null);

    /// <summary>
    /// The query of a measurement's archives that go with its purchase document: the attachments of the
    /// measurement documents marked to be saved in the document (SaveAttachmentInNfe), as the add-on attaches
    /// them. It takes the measurement's id as its one parameter (HANA's positional marker, SQL Server's @measurementId).
    /// </summary>
    public string GetDocumentArquive(int id)
    {
        return $@"SELECT [T2].* FROM [{"Archive".AddonPrefix()}] [T2]
                  INNER JOIN [{"MeasurementDocumentAttach".AddonPrefix()}] [T1] ON [T1].[ArchiveId] = [T2].[Id]
                  INNER JOIN [{"MeasurementDocument".AddonPrefix()}] [T0] ON [T0].[Id] = [T1].[MeasurementDocumentId]
                  WHERE [T0].[MeasurementId] = {(Runtime.IsHana ? "?" : "@measurementId")} AND [T0].[SaveAttachmentInNfe] = 1";
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        // the archive table is mapped by ContractAdditiveDocumentAttachRepository
    }
}
