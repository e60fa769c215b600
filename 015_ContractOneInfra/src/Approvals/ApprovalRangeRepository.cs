/*
 * Handles the value ranges of an approval pattern and the lookup list of range types. Add, update,
 * remove and fetch-by-id go to the base repository. Ranges of a pattern are loaded with
 * hand-written SQL. ExecuteConsult runs any query the caller builds and maps the first row.
 * DefineMappingScheme maps both ApprovalRange and ApprovalRangeType, so GetAllTypes depends on
 * that second mapping.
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
    public class ApprovalRangeRepository : BaseRepository<ApprovalRange>, IApprovalRangeRepository
    {
        public ApprovalRangeRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(ApprovalRange approvalRange)
        {
            Add(approvalRange, null);
        }

        public List<ApprovalRange> GetAll()
        {
            return GetAll(null);
        }

        public List<ApprovalRangeType> GetAllTypes()
        {
            return Get<List<ApprovalRangeType>>(db => db.GetTable<ApprovalRangeType>().ToList(), null);
        }

        public ApprovalRange GetById(int rangeId)
        {
            return GetRecordBy(x => x.Id == rangeId);
        }

        public List<ApprovalRange> GetByPatternId(int id)
        {
            // Returns all ranges of the pattern, or an empty list.
            return Get<List<ApprovalRange>>((db => 
                db.Query<ApprovalRange>(@$"SELECT * FROM [IV_C1_ApprovalPatternRange] WHERE [PatternId] = {id}".ToSQLAnsi()).ToList()),
                null);
        }

        public ApprovalPatternRangeQueryResult ExecuteConsult(string newQuery)
        {
            // The query text is run exactly as passed in. Only the first row is mapped, and the
            // result is null when there are no rows.
            return Get<ApprovalPatternRangeQueryResult>((db) =>
                db.Query<ApprovalPatternRangeQueryResult>(newQuery)
                    .FirstOrDefault(),
                null);
        }

        public void Remove(ApprovalRange approvalRange)
        {
            Remove(null, approvalRange);
        }

        public void Update(ApprovalRange approvalRange)
        {
            Update(approvalRange, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            string tabela = AddonHelper.AddonPrefix("ApprovalPatternRange");
            // Id is an identity column. ApprovalLevels, ApprovalRangeTypeEnum and ContractTypeEnum
            // are excluded from column mapping.
            fluentMappingBuilder.Entity<ApprovalRange>().HasTableName(tabela)
                .HasPrimaryKey(x => x.Id).HasIdentity(x => x.Id)
                .Ignore(x => x.ApprovalLevels)
                .Ignore(x => x.ApprovalRangeTypeEnum)
                .Ignore(x => x.ContractTypeEnum);

            string tabelaApprovalRangeType = AddonHelper.AddonPrefix("ApprovalRangeType");
            // This type's key property is named ID, in capitals.
            fluentMappingBuilder.Entity<ApprovalRangeType>().HasTableName(tabelaApprovalRangeType)
                .HasPrimaryKey(x => x.ID).HasIdentity(x=>x.ID);
         }
    }
}
