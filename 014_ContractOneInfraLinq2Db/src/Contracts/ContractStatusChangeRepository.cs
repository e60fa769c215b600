using System.Linq;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractStatusChanges;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Contracts;

/// <summary>
/// Log of contract status changes in the logged company's database.
/// </summary>
public class ContractStatusChangeRepository : BaseRepository<ContractStatusChange>, IContractStatusChangeRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public ContractStatusChangeRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    /// <summary>
    /// Inserts a log row only when the contract's stored status differs from the new one; the old
    /// status is read in the same statement and the time comes from the database server. No
    /// contract with the id inserts nothing. Runs before the contract is saved with the new status.
    /// </summary>
    public void AddIfChanged(int contractId, ContractStatusEnum newStatus, string userName)
    {
        var newStatusId = (int)newStatus;
        Execute(_loggedCompany.CompanyDb, db =>
            GetTable<ContractStatusRow>(db)
                .Where(c => c.Id == contractId && c.ContractStatusId != newStatusId)
                .Insert(GetTable(db), c => new ContractStatusChange
                {
                    ContractId = c.Id,
                    PreviousStatusId = c.ContractStatusId,
                    NewStatusId = newStatusId,
                    ChangeDate = Sql.CurrentTimestamp,
                    UserName = userName
                }));
    }

    /// <summary>
    /// The two contract columns the statement reads.
    /// </summary>
    [Table(Name = "IV_C1_Contract")]
    private sealed class ContractStatusRow
    {
        [Column] public int Id { get; set; }
        [Column] public int ContractStatusId { get; set; }
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
