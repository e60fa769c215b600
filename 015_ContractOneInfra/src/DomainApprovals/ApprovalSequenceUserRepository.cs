/*
 * Stores the approver users attached to approval sequences in the add-on's prefixed
 * ApprovalSequenceUser table. Besides adding, updating, removing and looking up by key, it finds
 * users by the Id of their sequence row, or by the sequence's SeqId code through a join to the
 * sequence table.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.DomainApprovals
{
    /// <summary>
    /// The users of the domain layer's approval sequences (ContractOne.Domain.Approvals.ApprovalSequenceUser).
    /// </summary>
    public class ApprovalSequenceUserRepository : BaseRepository<ApprovalSequenceUser>, IApprovalSequenceUserRepository
    {
        public ApprovalSequenceUserRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(ApprovalSequenceUser approvalSequenceUser) => Add(approvalSequenceUser, null);

        public void Remove(ApprovalSequenceUser approvalSequenceUser) => Remove(null, approvalSequenceUser);

        public void Update(ApprovalSequenceUser approvalSequenceUser) => Update(approvalSequenceUser, null);

        /// <summary>
        /// Matches the user row's own Id, not its sequence.
        /// </summary>
        public ApprovalSequenceUser GetByKet(int id) => GetRecordBy(x => x.Id == id);

        /// <summary>
        /// Here id is the sequence row's Id, stored in SequenceId. GetByApprovalSeqId instead
        /// matches the sequence's SeqId code.
        /// </summary>
        public List<ApprovalSequenceUser> GetBySequenceId(int id) => GetListBy(x => x.SequenceId == id);

        /// <summary>
        /// The users of the sequences whose sequence code (SeqId) is the given one.
        /// </summary>
        public List<ApprovalSequenceUser> GetByApprovalSeqId(int approvalSeqId)
            => Get(db => (from user in GetTable<ApprovalSequenceUser>(db)
                          join sequence in GetTable<ApprovalSequence>(db) on user.SequenceId equals sequence.Id
                          where sequence.SeqId == approvalSeqId
                          select user).ToList());

        /// <summary>
        /// Id is an identity column, so the database assigns it on insert. Only this entity's
        /// mapping is set here.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            fluentMappingBuilder.Entity<ApprovalSequenceUser>()
                .HasTableName("ApprovalSequenceUser".AddonPrefix())
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);
        }
    }
}
