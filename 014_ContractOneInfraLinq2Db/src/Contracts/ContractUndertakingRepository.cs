/*
 * Reads and writes contract undertaking rows through the base repository helpers. Every call
 * targets the database named by the logged company's CompanyDb at the moment of the call. Lookups
 * filter on the row Id or on ContractId. Add and Update pass the entity straight to the base class
 * with that same database name.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractProducts;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Contracts;

/// <summary>
/// The undertakings a contract is spread over, in the logged company's database. Only the rows
/// are read; their products are loaded by the contract product repository.
/// </summary>
public class ContractUndertakingRepository : BaseRepository<ContractUndertaking>, IContractUndertakingRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public ContractUndertakingRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public ContractUndertaking Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
    }

    public List<ContractUndertaking> GetByContractId(int contractId)
    {
        return GetBy(_loggedCompany.CompanyDb, x => x.ContractId == contractId);
    }

    /// <summary>
    /// Selecting Id before ToList makes the query fetch a single column rather than whole rows. A
    /// contract with no undertakings yields an empty list.
    /// </summary>
    public List<int> GetContractUndertakingIdsByContractId(int contractId)
    {
        return ExecuteWithTable(_loggedCompany.CompanyDb, table => table
            .Where(x => x.ContractId == contractId)
            .Select(x => x.Id)
            .ToList());
    }

    public void Add(ContractUndertaking contractUndertaking)
    {
        Add(_loggedCompany.CompanyDb, contractUndertaking);
    }

    public void Update(ContractUndertaking contractUndertaking)
    {
        Update(_loggedCompany.CompanyDb, contractUndertaking);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
