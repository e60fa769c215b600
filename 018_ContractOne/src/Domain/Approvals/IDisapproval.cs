/*
 * Declares one void action, Disapprove, which takes a user id.
 */
namespace ContractOne.Domain.Approvals
{
    public interface IDisapproval
    {
        public void Disapprove(int UserId);
    }
}
