/*
 * Describes one approval level: a name, a list of approving users and identifiers that link it to
 * other records. Validate collects every problem instead of stopping at the first. A blank name,
 * an empty approver list and a repeated user name each add one message to the returned Exceptions.
 * SetKey copies the level's Id onto each approver's SequenceId, so it has to run once Id holds its
 * final value.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Helper;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Approvals
{
    using Exceptions = ContractOne.Domain.Exeptions.Exceptions;
    public class ApprovalLevel
    {
        /// <summary>
        /// Starts with an empty list so Validate and SetKey can read Approvers without a null
        /// check.
        /// </summary>
        public ApprovalLevel()
        {
            Approvers = new List<ApprovalUser>();
        }

        public int Id { get; set; }
        public int RangeId { get; set; }
        public int SeqId { get; set; }
        public string Name { get; set; }
        public long? BackColor { get; set; }
        public long? ForeColor { get; set; }
        public virtual List<ApprovalUser> Approvers { get; set; }
        public bool ApproveLowerSequences { get; set; }

        public Exceptions Validate()
        {
            var exeptions = new Exceptions();
            if (string.IsNullOrWhiteSpace(Name))
            {
                exeptions.Add(new ContractOneException(MessageSystem.SequenceNameNotInformed));
            }

            // Approver problems join the same list, so one call returns name and approver messages
            // together.
            exeptions.AllExceptions.AddRange(CheckApprover().AllExceptions);

            return exeptions;
        }

        private Exceptions CheckApprover()
        {
            var exeptions = new Exceptions();

            if (!Approvers.Any())
            {
                exeptions.Add(new ContractOneException(MessageSystem.ApproverNotSelected));
            }

            // Only the flag is used here; the duplicated name stored in Message is dropped.
            if (CheckduplicatedUser().Result)
            {
                exeptions.Add(new ContractOneException(MessageSystem.UserNotUnique));
            }

            return exeptions;
        }

        /// <summary>
        /// Groups approvers by UserName with the default case-sensitive string comparison, so "u1"
        /// and "U1" count as different users. For example, the names u1, u2, u1 form the groups u1
        /// (2) and u2 (1), so Result is true and Message is "u1". When several names repeat,
        /// Message takes the first repeated group in the order the names first appear.
        /// </summary>
        private BooleanResult CheckduplicatedUser()
        {
            var result = new BooleanResult();
            var groupapproverres = Approvers.GroupBy(groupapprover => groupapprover.UserName).ToList();
            result.Result = groupapproverres.Where(x => x.Count() > 1).Any();
            if (result.Result)
            {
                result.Message = groupapproverres.Where(x => x.Count() > 1).FirstOrDefault().Key;
            }
            return result;
        }

        /// <summary>
        /// Overwrites SequenceId on every approver with this level's Id; called while Id is still
        /// 0, it writes 0.
        /// </summary>
        public void SetKey()
        {
            this.Approvers.ForEach(line =>
            {
                line.SequenceId = Id;
            });
        }
    }
}
