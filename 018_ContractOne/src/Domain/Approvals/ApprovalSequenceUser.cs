/*
 * Ties a user name to an approval sequence. Validate throws if the name is null, empty or only
 * whitespace.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.Approvals
{
    public class ApprovalSequenceUser
    {
        public int Id { get; set; }
        public int SequenceId { get; set; }
        public string UserName { get; set; }

        public void Validate()
        {
            if (string.IsNullOrWhiteSpace(UserName))
                throw new Exception(MessageService.Message(MessageSystem.RequiredUser));
        }
    }
}
