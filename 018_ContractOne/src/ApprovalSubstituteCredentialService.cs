/*
 * Adds and reads substitute-approval credentials by user id through the injected repository, and
 * returns a stored password in decrypted form. The decrypting method reads through the same
 * GetById lookup. It throws when no record exists for the id.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Approvals.ApprovalSubstitutes;
using ContractOne.Domain.Services.Approvals;

public class ApprovalSubstituteCredentialService : IApprovalSubstituteCredentialService
{
    private readonly IApprovalSubstituteCredentialRepository _approvalSubstituteCredentialRepository;

    public ApprovalSubstituteCredentialService(IApprovalSubstituteCredentialRepository approvalSubstituteCredentialRepository)
    {
        _approvalSubstituteCredentialRepository = approvalSubstituteCredentialRepository;
    }

    public void Add(int userId, string password, string userCode) 
    {
        _approvalSubstituteCredentialRepository.Add(userId, password, userCode);
    }

    public ApprovalSubstituteCredential GetById(int userId)
    {
        return _approvalSubstituteCredentialRepository.GetById(userId);
    }

    /// <summary>
    /// A missing credential record surfaces as an exception rather than a null result, so callers
    /// never decrypt a null record.
    /// </summary>
    public string GetByPassWordUserId(int userId) 
    {
        var data =  _approvalSubstituteCredentialRepository.GetById(userId);

        if (data == null) 
            throw new Exception(MessageService.Message(MessageSystem.ErrorUserSubstitutePassword));

        var password = CryptoHelper.DecryptString(data.Password);

        return password;
    }
}
