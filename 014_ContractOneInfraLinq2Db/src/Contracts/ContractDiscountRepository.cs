using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractDiscounts;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Contracts;

/// <summary>
/// Reads and writes contract discounts in the logged-in company's database; each single entity goes
/// through the base class's collection overloads.
/// </summary>
public class ContractDiscountRepository : BaseRepository<ContractDiscount>, IContractDiscountRepository
{
    private readonly ILoggedCompany _loggedCompany;
    
    public ContractDiscountRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl,
        mappingCache)
    {
        _loggedCompany = loggedCompany;
    }
    
    /// <summary>
    /// Returns null when no discount has this id.
    /// </summary>
    public ContractDiscount? Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
    }
    
    public void Add(ContractDiscount contractDiscount)
    {
        Add(_loggedCompany.CompanyDb, [contractDiscount]);
    }
    
    public void Update(ContractDiscount contractDiscount)
    {
        Update(_loggedCompany.CompanyDb, [contractDiscount]);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
        
    }
}
