/*
 * Reads and inserts contract additives in the logged company's database and reports whether a
 * contract has additives awaiting approval or correction. Each query passes CompanyDb to the
 * inherited BaseRepository helpers.
 */
using ContractOne.Domain.Additivies;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;
using ContractStatusEnum = ContractOne.Domain.Enums.ContractStatusEnum;

namespace ContractOne.Infra.Linq2Db.Additives;

public class ContractAdditiveRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
    : BaseRepository<ContractAdditive>(transactionControl, mappingCache), IContractAdditiveRepository
{
    private readonly ILoggedCompany _loggedCompany = loggedCompany;

    public ContractAdditive? Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
    }

    public List<ContractAdditive> GetByContractId(int contractId)
    {
        return GetBy(_loggedCompany.CompanyDb, x => x.ContractId == contractId);
    }

    /// <summary>
    /// True when another additive of the contract has one of the listed types and is pending
    /// approval or correction. For example, with contract 5 and additiveId 12, additive 12 itself
    /// is ignored. An empty type list makes Contains false, so the result is false.
    /// </summary>
    public bool ExistAdditivePendingBy(List<ContractAdditiveTypeEnum> additiveTypes, int contractId, int additiveId)
    {
        // TypeId is compared as an int, so the enum values are cast before the Contains test.
        var additiveTypesInt = additiveTypes.Select(c => (int)c);
        return  Execute(_loggedCompany.CompanyDb, db => GetTable<ContractAdditive>(db).Any(c => additiveTypesInt.Contains(c.TypeId) && (c.StatusId == (int)ContractStatusEnum.PendingApproval || c.StatusId == (int)ContractStatusEnum.PendingCorrection) 
                                                                                                                                     && c.ContractId == contractId && c.Id != additiveId));
    }

    /// <summary>
    /// Applies the same pending-status test, but across all types and every additive id.
    /// </summary>
    public bool ExistAdditivePending(int contractId)
    {
        return  Execute(_loggedCompany.CompanyDb, db => GetTable<ContractAdditive>(db)
            .Any(x => x.ContractId == contractId && (x.StatusId == (int)ContractStatusEnum.PendingApproval || x.StatusId == (int)ContractStatusEnum.PendingCorrection)));
    }

    public void ContractAdditiveAdd(ContractAdditive contractAdditive)
    {
        Add(_loggedCompany.CompanyDb, contractAdditive);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
