using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.LayoutDefinitions;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.LayoutDefinitions;

/// <summary>
/// The layout files saved for the layout definitions, in the logged company's database.
/// </summary>
public class LayoutDefinitionArchiveRepository : BaseRepository<LayoutDefinitionArchive>, ILayoutDefinitionArchiveRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public LayoutDefinitionArchiveRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public LayoutDefinitionArchive? Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
    }

    /// <summary>
    /// The generated Id is written back to the archive, for the definition that points at it.
    /// </summary>
    public void Add(LayoutDefinitionArchive layoutDefinitionArchive)
    {
        Add(_loggedCompany.CompanyDb, layoutDefinitionArchive);
    }

    public void Update(LayoutDefinitionArchive layoutDefinitionArchive)
    {
        Update(_loggedCompany.CompanyDb, layoutDefinitionArchive);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
