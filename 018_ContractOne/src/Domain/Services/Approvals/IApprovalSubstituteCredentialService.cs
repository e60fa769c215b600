/*
 * Declares storing a substitute approver credential and reading it by user id, including its
 * password.
 */
using ContractOne.Domain.Approvals.ApprovalSubstitutes;

namespace ContractOne.Domain.Services.Approvals;

public interface IApprovalSubstituteCredentialService
{
    void Add(int userCode, string password, string UserCode);

    ApprovalSubstituteCredential GetById(int userId);
    
    string GetByPassWordUserId(int userId);
}
