/*
 * Saves ContractAdditiveDateConclusion records through the shared base repository into the logged
 * company's database. No fluent mapping is defined here, so the record uses whatever mapping the
 * base repository and mapping cache supply.
 */
using ContractOne.Domain.Additivies;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Additives;

public class ContractAdditiveDateConclusionRepository(
    ITransactionControl transactionControl,
    IMappingCache mappingCache,
    ILoggedCompany loggedCompany)
    : BaseRepository<ContractAdditiveDateConclusion>(transactionControl, mappingCache),
        IContractAdditiveDateConclusionRepository
{
    private readonly ILoggedCompany _loggedCompany = loggedCompany;

    public void Add(ContractAdditiveDateConclusion contractAdditiveDateConclusion)
    {
        // Wraps the single record in a one-element array so the base batch Add is reused,
        // targeting the company database taken from ILoggedCompany.
        Add(_loggedCompany.CompanyDb, new[] { contractAdditiveDateConclusion });
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
