using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.LayoutDefinitions;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.LayoutDefinitions;

/// <summary>
/// Saved screen layouts per user, form and view, in the logged company's database. The entity's
/// attributes name the tables.
/// </summary>
public class LayoutDefinitionRepository : BaseRepository<LayoutDefinition>, ILayoutDefinitionRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public LayoutDefinitionRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public LayoutDefinition? Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
    }

    /// <summary>
    /// The user's definitions for the form and view, oldest first, so the last one is the latest.
    /// </summary>
    public List<LayoutDefinition> GetByQueryParam(LayoutDefinitionQueryParam queryParam)
    {
        var formType = (int)queryParam.FormType;
        var viewType = (int)queryParam.ViewType;
        return ExecuteWithTable(_loggedCompany.CompanyDb, table => table
            .Where(x => x.UserName == queryParam.UserName && x.FormType == formType && x.ViewType == viewType)
            .OrderBy(x => x.Id)
            .ToList());
    }

    /// <summary>
    /// The archive of the latest matching definition, or null when none was saved.
    /// </summary>
    public LayoutDefinitionArchive? GetLinkedArchive(LayoutDefinitionQueryParam queryParam)
    {
        var formType = (int)queryParam.FormType;
        var viewType = (int)queryParam.ViewType;
        return Execute(_loggedCompany.CompanyDb, db =>
            (from definition in GetTable(db)
             join archive in GetTable<LayoutDefinitionArchive>(db) on definition.ArchiveId equals archive.Id
             where definition.UserName == queryParam.UserName && definition.FormType == formType && definition.ViewType == viewType
             orderby definition.Id descending
             select archive).FirstOrDefault());
    }

    public void Add(LayoutDefinition layoutDefinition)
    {
        Add(_loggedCompany.CompanyDb, layoutDefinition);
    }

    public void Update(LayoutDefinition layoutDefinition)
    {
        Update(_loggedCompany.CompanyDb, layoutDefinition);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
