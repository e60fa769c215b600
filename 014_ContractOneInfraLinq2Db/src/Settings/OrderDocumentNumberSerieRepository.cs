using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Settings.DocumentNumberSeries;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Settings;

/// <summary>
/// The document number series set for orders per company source and ERP usage, in the logged
/// company's database.
/// </summary>
public class OrderDocumentNumberSerieRepository : BaseRepository<OrderDocumentNumberSerie>, IOrderDocumentNumberSerieRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public OrderDocumentNumberSerieRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public OrderDocumentNumberSerie Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, OrderDocumentNumberSerieFilter.GetById(id));
    }

    /// <summary>
    /// Null when no series is set for the company source and usage.
    /// </summary>
    public OrderDocumentNumberSerie GetSerieByUsage(int companySourceId, int usageId)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, OrderDocumentNumberSerieFilter.GetSerieByCompanySourceAndUsage(companySourceId, usageId));
    }

    public void Add(OrderDocumentNumberSerie orderDocumentNumberSerie)
    {
        Add(_loggedCompany.CompanyDb, orderDocumentNumberSerie);
    }

    public void Update(OrderDocumentNumberSerie orderDocumentNumberSerie)
    {
        Update(_loggedCompany.CompanyDb, orderDocumentNumberSerie);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
