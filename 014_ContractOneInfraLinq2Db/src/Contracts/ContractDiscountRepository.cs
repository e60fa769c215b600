/*
 * Manages contract discounts for the logged company: get by id, add, update and remove. It also
 * lists a contract's discounts whose due date is on or before the day's cutoff. Single discounts
 * are passed to the base helpers as one-element collections.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractDiscounts;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Contracts;

public class ContractDiscountRepository : BaseRepository<ContractDiscount>, IContractDiscountRepository
{
    private readonly ILoggedCompany _loggedCompany;
    
    public ContractDiscountRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl,
        mappingCache)
    {
        _loggedCompany = loggedCompany;
    }
    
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

    public void Remove(ContractDiscount contractDiscount)
    {
        Remove(_loggedCompany.CompanyDb, [contractDiscount]);
    }

    /// <summary>
    /// The contract's discounts that have no due date or are due by the end of today.
    /// </summary>
    public List<ContractDiscount> GetAllContractDiscountsByContactId(int contractId)
    {
        // The cutoff is derived from local DateTime.Now at call time, so the same contract can
        // return more discounts on later days.
        var lastHour = ContractOne.Domain.Helper.DateTimeHelper.LastHour(DateTime.Now);
        // A discount with no due date is always included. One dated after the cutoff is left out
        // until a later call moves the cutoff past it.
        return GetBy(_loggedCompany.CompanyDb, x => x.ContractId == contractId && (x.DueDate == null || x.DueDate <= lastHour));
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
        
    }
}
