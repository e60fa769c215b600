/*
 * Holds a substitute approver's user id, user code and password value.
 */
namespace ContractOne.Domain.Approvals.ApprovalSubstitutes;

public class ApprovalSubstituteCredential
{
    public int Id { get; set; }
    public int UserId { get; set; }
    public string Password { get; set; }
    public string UserCode { get; set; }
}
