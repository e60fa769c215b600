/*
 * Reads and writes approval levels through linq2db, passing plain add, update, remove and fetch
 * calls to the base repository and using hand-written SQL for lookups by range and by flow.
 * DefineMappingScheme gives the table name, key and ignored members for ApprovalLevel, and the
 * base class's generic operations depend on that mapping.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Approvals
{
    public class ApprovalLevelRepository : BaseRepository<ApprovalLevel>, IApprovalLevelRepository
    {
        public ApprovalLevelRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(ApprovalLevel approvalLevel)
        {
            Add(approvalLevel, null);
        }

        public List<ApprovalLevel> GetAll()
        {
            return GetAll(null);
        }

        public ApprovalLevel GetById(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public List<ApprovalLevel> GetByRangeId(int id)
        {
            // Returns every level whose RangeId equals the argument, or an empty list when none
            // match.
            return Get<List<ApprovalLevel>>((db => 
                db.Query<ApprovalLevel>(@$"SELECT * FROM [IV_C1_ApprovalPatternSeq] WHERE [RangeId] = {id}".ToSQLAnsi()).ToList()),
                null);
        }

        public object GetJoinedWithFlow(int flowId)
        {
            // The inner join on the flow's SequenceId picks the one level that the flow refers to.
            string queryString = @$"

				  SELECT 
					  [T0].[Id]  
					, [T0].[RangeId]  
					, [T0].[SeqId]  
					, [T0].[Name]  
					, [T0].[BackColor]  
					, [T0].[ForeColor]  
					, [T0].[ApproveLowerSequences]  
					, [T0].[UseSignProvider]  
				  FROM [IV_C1_ApprovalPatternSeq] T0  INNER JOIN [IV_C1_ApprovalFlow] T1  
					ON 	[T0].[Id] =[T1].[SequenceId] 
				 WHERE 
				( 	[T1].[Id] = {flowId} ) 


			".ToSQLAnsi();

            // FirstOrDefault yields null when no flow has the given id.
            return Get<ApprovalLevel>(db =>
            db.Query<ApprovalLevel>(queryString).FirstOrDefault(), null
            );
        }

        public void Remove(ApprovalLevel approvalLevel)
        {
            Remove(null, approvalLevel);
        }

        public void Update(ApprovalLevel approvalLevel)
        {
            Update(approvalLevel, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            string tabela = AddonHelper.AddonPrefix("ApprovalPatternSeq");

            // Id is an identity column, so inserts let the database assign it. Approvers has no
            // column and is not loaded here.
            fluentMappingBuilder.Entity<ApprovalLevel>().HasTableName(tabela)
                .HasPrimaryKey(x => x.Id).HasIdentity(x => x.Id)
                .Ignore(x => x.Approvers);
        }
    }
}
