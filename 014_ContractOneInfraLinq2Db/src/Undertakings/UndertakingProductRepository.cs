/*
 * Reads, adds and updates undertaking products by passing each call to the BaseRepository methods
 * together with the logged company's database; the class keeps no state of its own beyond the
 * injected services.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Undertakings.Products.UndertakingProducts;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Undertakings;

/// <summary>
/// The products of the undertakings, in the logged company's database.
/// </summary>
public class UndertakingProductRepository : BaseRepository<UndertakingProduct>, IUndertakingProductRepository
{
    /// <summary>
    /// CompanyDb is read on every call rather than stored, so each query and write goes to the
    /// database the logged company gives at that moment.
    /// </summary>
    private readonly ILoggedCompany _loggedCompany;

    public UndertakingProductRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public UndertakingProduct Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
    }

    public void Add(UndertakingProduct undertakingProduct)
    {
        Add(_loggedCompany.CompanyDb, undertakingProduct);
    }

    public void Update(UndertakingProduct undertakingProduct)
    {
        Update(_loggedCompany.CompanyDb, undertakingProduct);
    }

    /// <summary>
    /// Adds no fluent mapping for UndertakingProduct here.
    /// </summary>
    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
