/*
 * Models a user assigned to an approval sequence, with a user name plus user code and name
 * columns. Validate collects its errors rather than throwing.
 */
using ContractOne.Domain.Exeptions;

namespace ContractOne.Domain.Approvals
{
    using Exceptions = ContractOne.Domain.Exeptions.Exceptions;
    public class ApprovalUser
    {
        public int Id { get; set; }
        public int? SequenceId { get; set; }
        public string UserName { get; set; }
        public string USER_CODE { get; set; }
        public string U_NAME { get; set; }

        public Exceptions Validate()
        {
            Exceptions exs = new Exceptions();

            // SequenceId is nullable, so a null value does not equal 0 and only an explicit 0 adds
            // this error.
            if (SequenceId == 0)
                exs.Add(new ContractOneException(MessageSystem.requiredLicensecode));
            if (string.IsNullOrWhiteSpace(UserName))
                exs.Add(new ContractOneException(MessageSystem.RequiredUser));

            return exs;
        }
    }
}
