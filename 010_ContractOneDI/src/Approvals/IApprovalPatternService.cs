/*
 * Manages approval patterns: lookup by key, by approval place or all, plus add, update, delete,
 * copying between companies and effective-date validation. Notifications gathered during
 * processing are exposed read-only through NotificationsCtx, with HasCtxNotifications as the
 * check. Three OnProcessDocumentsHandle events are named for the start, progress and end of
 * document processing.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Helpers.Events;
using System.Collections.Generic;

namespace ContractOne.DI.Approvals;

public interface IApprovalPatternService
{
    IReadOnlyCollection<Notification> NotificationsCtx { get; }

    bool HasCtxNotifications { get; }

    event OnProcessDocumentsHandle OnProcessDoc;

    event OnProcessDocumentsHandle OnStartProcessDoc;

    event OnProcessDocumentsHandle OnEndProcessDoc;

    ApprovalPattern GetByKey(int id);

    IEnumerable<ApprovalPattern> GetPatternsByPlace(ApprovalPlaceEnum place);

    IEnumerable<ApprovalPattern> GetAll();

    IEnumerable<ApprovalPlace> GetPlaces();

    IEnumerable<ApprovalRangeType> GetRangeTypes();

    void Add(ApprovalPattern approvalPattern);

    void Update(ApprovalPattern approvalPattern);

    void Delete(int id);

    bool HasFlow(ApprovalPattern appPattern);

    void ValidateEffectiveDate(ApprovalPattern pattern, System.DateTime effectiveDate);

    void CopyApprovalPattern(ApprovalPattern appPatternSource, List<ApprovalPatternCopy> appPatternsCopy);

    void CopyApprovalPattern(ApprovalPattern appPatternSource, ApprovalPatternCopy appPatternCopy);

    List<ApprovalPatternCopy> CreatePatternCopyByCompanies(int companySourceId);

    void CopyApprovalPatternFields(ApprovalPattern appPatternSource, ApprovalPattern appPattern);
}
