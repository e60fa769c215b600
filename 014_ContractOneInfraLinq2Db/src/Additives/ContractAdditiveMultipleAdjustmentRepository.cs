/*
 * Inserts multiple-adjustment additive records into the logged company's database, passing the
 * CompanyDb name to the inherited Add helper. This repository offers no reads or deletes.
 */
using ContractOne.Domain.Additivies;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Additives;

public class ContractAdditiveMultipleAdjustmentRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
    : BaseRepository<ContractAdditiveMultipleAdjustment>(transactionControl, mappingCache), IContractAdditiveMultipleAdjustmentRepository
{
    private readonly ILoggedCompany _loggedCompany = loggedCompany;
    
    public void AddContractAdditiveMultipleAdjustment(ContractAdditiveMultipleAdjustment contractAdditiveMultipleAdjustment)
    {
        Add(_loggedCompany.CompanyDb, contractAdditiveMultipleAdjustment);
    }
    /// <summary>
    /// Leaves the fluent mapping builder untouched, so this repository registers no extra mapping.
    /// </summary>
    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
        
    }
}
