/*
 * Stores and reads balance records for contract discount lines in the logged company's database.
 * Single entities are wrapped in one-element collections for the base Add and Update helpers. The
 * latest balance of a discount line is found by ordering its rows by id.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractLineBalances;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Contracts;

public class ContractDiscountLineBalanceRepository : BaseRepository<ContractDiscountLineBalance>,
    IContractDiscountLineBalanceRepository
{
    private readonly ILoggedCompany _loggedCompany;
    
    public ContractDiscountLineBalanceRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl,
        mappingCache)
    {
        _loggedCompany = loggedCompany;
    }
    
    public ContractDiscountLineBalance? Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
    }
    
    public void Add(ContractDiscountLineBalance contractDiscountLineBalance)
    {
        // The collection expression turns the single balance into a one-item batch for the base
        // overload.
        Add(_loggedCompany.CompanyDb, [contractDiscountLineBalance]);
    }
    
    public void Update(ContractDiscountLineBalance contractDiscountLineBalance)
    {
        Update(_loggedCompany.CompanyDb, [contractDiscountLineBalance]);
    }

    public ContractDiscountLineBalance? GetLastDiscountBalanceByDiscountLineId(int contractDiscountLineId)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // "Last" here means the highest Id. If a discount line has balances with Ids 4, 9 and
            // 12, the row with Id 12 is returned. A line with no balances gives null.
            var result = GetTable<ContractDiscountLineBalance>(db)
                .Where(c => c.ContractDiscountLineId == contractDiscountLineId)
                .OrderByDescending(c => c.Id).FirstOrDefault();

            return result;
        });
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
        
    }
}
