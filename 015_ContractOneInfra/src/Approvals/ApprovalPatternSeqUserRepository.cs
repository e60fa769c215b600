/*
 * Loads the user rows of one approval pattern sequence through a DBContractOne table adapter
 * filtered on SequenceId.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using System.Collections.Generic;

namespace ContractOne.Infra.Approvals
{
    public class ApprovalPatternSeqUserRepository : IApprovalPatternSeqUserRepository
    {
        /// <summary>
        /// Returns every row matching the sequence id as a list; no ordering is added to the query.
        /// </summary>
        public List<ApprovalPatternSeqUser> GetBySequence(int sequenceId)
        {
            var adapter = DBContractOne.CreateObject<ApprovalPatternSeqUser>();
            var seqQuery = new TableQuery(adapter, false);

            seqQuery.Where.Add(new QueryParam(adapter.Collumns[ApprovalPatternSeqUser.FieldsName.SequenceId], sequenceId));
            return adapter.FillCollection<ApprovalPatternSeqUser>(seqQuery);
        }
    }
}
