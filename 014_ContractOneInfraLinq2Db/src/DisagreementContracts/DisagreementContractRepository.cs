using System.Linq;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.Disagreement;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.DisagreementContracts;

/// <summary>
/// Disagreements (terminations) of contracts, in the logged company's database.
/// </summary>
public class DisagreementContractRepository : BaseRepository<DisagreementContract>, IDisagreementContractRepository
{
    // The statuses a disagreement waits for approval in, as the business service counts them.
    private const int PendingApproval = 1;
    private const int PendingCorrection = 9;

    private readonly ILoggedCompany _loggedCompany;

    public DisagreementContractRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    /// <summary>
    /// True as soon as one disagreement of the contract has status 1 or 9; false for a contract
    /// with none.
    /// </summary>
    public bool ExistDisagreementPendingOfAprovation(int contractId)
    {
        return ExecuteWithTable(_loggedCompany.CompanyDb, table => table
            .Any(x => x.ContractId == contractId && (x.StatusId == PendingApproval || x.StatusId == PendingCorrection)));
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
