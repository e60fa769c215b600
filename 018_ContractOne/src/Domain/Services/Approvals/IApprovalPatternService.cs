/*
 * Declares approval pattern management. Add and Update return the pattern, and removal has a
 * separate validation that returns Exceptions. Criteria can be checked on their own or against a
 * document id, and patterns can be navigated first, last, previous and next.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Exeptions;

namespace ContractOne.Domain.Services.Approvals;
using Exceptions = ContractOne.Domain.Exeptions.Exceptions;

public interface IApprovalPatternService
{
    ApprovalPattern Add(ApprovalPattern pattern);

    ApprovalPattern GetEffectivePatern(int plceId);

    ApprovalPattern Update(ApprovalPattern pattern);

    void Remove(ApprovalPattern pattern);

    Exceptions ValidateRemove(ApprovalPattern approvalPattern);

    bool ValidateQuery(string criterio);

    bool ValidateDocumentQuery(string criterio, int documentId);

    List<ApprovalPattern> GetAll();

    ApprovalPattern GetById(int id);

    ApprovalPattern Previous(int id);

    ApprovalPattern Next(int id);

    ApprovalPattern First();

    ApprovalPattern Last();

}
