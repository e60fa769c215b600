/*
 * Stores, lists and deletes historic multiple-adjustment additive records in the database named by
 * the logged company's CompanyDb. Each method passes that name to an inherited BaseRepository
 * helper, so every call targets the current company.
 */
using ContractOne.Domain.Additivies;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Additives;

public class ContractAdditiveMultipleAdjustmentHistoricRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
    : BaseRepository<ContractAdditiveMultipleAdjustmentHistoric>(transactionControl, mappingCache), IContractAdditiveMultipleAdjustmentHistoricRepository
{
    private readonly ILoggedCompany _loggedCompany = loggedCompany;
    public void AddContractAdditiveMultipleAdjustmentHistoric(ContractAdditiveMultipleAdjustmentHistoric contractAdditiveMultipleAdjustmentHistoric)
    {
        Add(_loggedCompany.CompanyDb, contractAdditiveMultipleAdjustmentHistoric);
    }
    /// <summary>
    /// Returns the whole table for the current company with no filter.
    /// </summary>
    public List<ContractAdditiveMultipleAdjustmentHistoric> GetAllContractAdditiveMultipleAdjustmentHistoric()
    {
        return GetAll(_loggedCompany.CompanyDb);
    }
    /// <summary>
    /// Deletes every row sharing the given record's ContractId, so all history for that contract
    /// goes, not only the record passed in.
    /// </summary>
    public void RemoveContractAdditiveMultipleAdjustmentHistoric(ContractAdditiveMultipleAdjustmentHistoric contractAdditiveMultipleAdjustmentHistoric)
    {
        Execute(_loggedCompany.CompanyDb, db => GetTable<ContractAdditiveMultipleAdjustmentHistoric>(db).Where(x => x.ContractId == contractAdditiveMultipleAdjustmentHistoric.ContractId).Delete());
    }
    public void RemoveAllContractAdditiveMultipleAdjustmentHistoric()
    {
        // An unfiltered Delete clears the entire table in the company database.
        Execute(_loggedCompany.CompanyDb, db => GetTable<ContractAdditiveMultipleAdjustmentHistoric>(db).Delete());
    }
    /// <summary>
    /// Adds no fluent mapping for this entity.
    /// </summary>
    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
        
    }
}
