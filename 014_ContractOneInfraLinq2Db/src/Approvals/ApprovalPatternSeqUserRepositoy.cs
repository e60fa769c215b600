using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Common;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Linq2Db.Approvals;

/// <summary>
/// Repository for users assigned to approval pattern levels and their substitutes.
/// </summary>
public class ApprovalPatternSeqUserRepositoy(
    ITransactionControl transactionControl,
   IMappingCache mappingCache,
   ILoggedCompany loggedCompany,
   IServerDate serverDate
)
    : BaseRepository<ApprovalPatternSeqUser>(transactionControl, mappingCache), IApprovalPatternSeqUserRepositoy
{
    private readonly ILoggedCompany _loggedCompany = loggedCompany;
    private readonly IServerDate _serverDate = serverDate;

    public void Add(ApprovalPatternSeqUser approvalPatternSeqUser)
    {
        Add(_loggedCompany.CompanyDb, approvalPatternSeqUser);
    }

    public string? GetUserApprovalCode(ApprovalPlaceEnum place, string userCode)
    {
        // The first match is taken with no ordering, so when several substitutions qualify the
        // choice depends on database row order.
        var substitutes = GetAppSubstitutesByApprovalFlow(place, userCode);

        // Null when the user stands in for nobody at the place.
        return substitutes.FirstOrDefault()?.UserApprovalCode;
    }

    /// <summary>
    /// The active substitutions in force today in which userCode stands in for an approver at the
    /// place (IV_C1_ApprovalSubstitute and its places).
    /// </summary>
    public List<ApprovalSubstitute> GetAppSubstitutesByApprovalFlow(ApprovalPlaceEnum place, string userCode)
    {
        // Server date is read once before the query so every row is checked against the same day.
        var currentDate = _serverDate.GetServerDate().Date;

        return Execute(_loggedCompany.CompanyDb, db =>
            (from subst in GetTable<ApprovalSubstitute>(db)
             join plc in GetTable<ApprovalSubstitutePlace>(db) on subst.Id equals plc.ApprovalSubstituteId
             where subst.Active && plc.PlaceId == (int)place && subst.UserSubstituteCode == userCode
                   && subst.DateStart <= currentDate && subst.DateEnd >= currentDate
             select subst).ToList());
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
