using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Approvals.Filters;
using ContractOne.Domain.Common;
using ContractOne.Domain.Companies;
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
        // The first match is taken with no ordering, so when several patterns qualify the choice
        // depends on database row order.
        var substitutes = GetAppSubstitutesByApprovalFlow(place, userCode);

        // Null when no level-1 pattern exists for the place.
        return substitutes.FirstOrDefault()?.UserApprovalCode;
    }

    public List<ApprovalSubstitute> GetAppSubstitutesByApprovalFlow(ApprovalPlaceEnum place, string userCode)
    {
        // Server date is read once before the query so every row is checked against the same day.
        var currentDate = _serverDate.GetServerDate();

        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // Only level 1 of each pattern for the place is considered; the left join keeps
            // patterns with no matching user row.
            var query = 
                from appSeq in GetTable<ApprovalPatternSeq>(db).Where(ApprovalPatternSeqFilter.GetByLevel(1))
                join appPat in GetTable<ApprovalPattern>(db).Where(ApprovalPatternFilter.GetByPlace(place))
                    on appSeq.ApprovalPatternId equals appPat.Id
                join appSeqUsr in GetTable<ApprovalPatternSeqUser>(db).Where(ApprovalPatternSeqUserFilter.Null.EqualToOrNotNull(userCode))
                     on appSeq.Id equals appSeqUsr.ApprovalPatternSeqId into temp
                from usr in temp.DefaultIfEmpty()
                select new ApprovalSubstitute
                {
                    // With no user row, the caller's own code becomes the approver; a different
                    // non-blank approver marks the caller as the substitute.
                    ApprovalPatternId = appSeq.ApprovalPatternId,
                    UserApprovalCode = usr.UserApprovalCode == null ? userCode : usr.UserApprovalCode,
                    StratumCode = usr.StratumCode,
                    VigencePeriodDateStart = usr.VigencePeriodDateStart,
                    IsAllVigence = usr.IsAllVigence,
                    VigencePeriodDateEnd = usr.VigencePeriodDateEnd,
                    CopyApprovalPatternId = appPat.HasCopy? appPat.CopyCodeId: null,
                    UserSubstituteCode = usr.UserApprovalCode != userCode && !string.IsNullOrWhiteSpace(usr.UserApprovalCode) ? userCode : null,
                    ApprovalPatternName = appPat.Name,
                    FinalCustomerCode = null
                };

            // Date filtering runs in memory after ToList. A row passes with no stratum, no vigence
            // dates, or a start on or before today and either all-vigence or an end on or after
            // today; e.g. start 1st, end 10th passes on the 5th and fails on the 11th.
            return query.ToList()
                .Where(x => x.StratumCode == null
                || (x.UserApprovalCode != userCode && x.UserApprovalCode == null)
                || (x.VigencePeriodDateStart == null && x.VigencePeriodDateEnd == null)
                || (x.VigencePeriodDateStart != null && x.VigencePeriodDateEnd != null
                    && (x.VigencePeriodDateStart.Value.Date <= currentDate.Date && ((bool)x.IsAllVigence || x.VigencePeriodDateEnd.Value.Date >= currentDate.Date))))
                .ToList();

        });
    }
}
