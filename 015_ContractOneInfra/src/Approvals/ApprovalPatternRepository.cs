/*
 * Stores approval patterns and picks the one in effect for a place, meaning the latest pattern
 * whose EffectiveDate is not in the future. It also runs caller-supplied WHERE criteria against
 * the purchase-request table to check a criterion or a single document. Next, Previous, First and
 * Last step through patterns in Id order. Basic persistence goes through the base repository using
 * the mapping set in DefineMappingScheme.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Approvals
{
    public class ApprovalPatternRepository : BaseRepository<ApprovalPattern>, IApprovalPatternRepository
    {
        public ApprovalPatternRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public List<ApprovalPattern> GetAll()
        {
            return GetAll(null);
        }

        public ApprovalPattern GetById(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public ApprovalPattern GetEffectivePattern(int placeId)
        {
            return Get<ApprovalPattern>((db) =>
            {
                DateTime effectiveDate = DateTime.Now;

                // Dates that are still in the future are filtered out, and the latest remaining
                // date wins. For example, with patterns at t1 < t2 < now < t3, the result is the
                // t2 pattern. The result is null when no pattern has started yet.
                return db.GetTable<ApprovalPattern>().Where(ap => ap.PlaceId == placeId && ap.EffectiveDate <= effectiveDate).OrderByDescending(ap => ap.EffectiveDate).FirstOrDefault();
            }, null);
        }

        public void ValidateQuery(string criterion)
        {
            // Every '@' in the criterion becomes a space, so "@Total > 0" runs as " Total > 0".
            // The statement runs only to check that the criterion executes, and its rows are
            // discarded.
            var query = ("Select * from [IV_C1_RequestPurchase] where " + criterion.Replace('@', ' ')).ToSQLAnsi();

            Execute(db =>
            {
                db.Execute(query);
            }, null);
        }

        public bool ValidateDocumentQuery(string criterion, int documentId)
        {
            // The criterion is narrowed to one document. For example, criterion "Total > 100" with
            // documentId 7 gives "... where Total > 100 and Id = 7". The result is true if at
            // least one row comes back.
            var query = $"Select * from [IV_C1_RequestPurchase] where {criterion.Replace('@', ' ')} and Id = {documentId}".ToSQLAnsi();

            return Get<bool>(db =>
            {
                return db.Query<ApprovalPattern>(query).Any();
            }, null);
        }

        public void Add(ApprovalPattern approvalPattern)
        {
            Add(approvalPattern, null);
        }

        public ApprovalPattern Next(int id)
        {
            // Id order means that with ids 3, 5 and 9, Next(5) returns 9 and Next(9) returns null.
            // Previous works the same way in reverse.
            return Get<ApprovalPattern>((db) =>
                db.Query<ApprovalPattern>($"SELECT TOP 1 * FROM [IV_C1_ApprovalPattern] WHERE [Id] > {id} ORDER BY [Id] ".ToSQLAnsi()).FirstOrDefault(),
                null);
        }

        public ApprovalPattern Previous(int id)
        {
            return Get<ApprovalPattern>((db) =>
                db.Query<ApprovalPattern>($"SELECT TOP 1 * FROM [IV_C1_ApprovalPattern] WHERE [Id] < {id} ORDER BY [Id] DESC ".ToSQLAnsi()).FirstOrDefault(),
                null);
        }

        public ApprovalPattern Last()
        {
            return Get<ApprovalPattern>((db) =>
                db.Query<ApprovalPattern>($"SELECT TOP 1 * FROM [IV_C1_ApprovalPattern] ORDER BY [Id] DESC ".ToSQLAnsi()).FirstOrDefault(),
                null);
        }

        public ApprovalPattern First()
        {
            return Get<ApprovalPattern>((db) =>
                db.Query<ApprovalPattern>($"SELECT TOP 1 * FROM [IV_C1_ApprovalPattern] ORDER BY [Id] ".ToSQLAnsi()).FirstOrDefault(),
                null);
        }

        public void Update(ApprovalPattern approvalPattern)
        {
            Update(approvalPattern, null);
        }

        public void remove(ApprovalPattern approvalPattern)
        {
            Remove(null, approvalPattern);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            string tabela = AddonHelper.AddonPrefix("ApprovalPattern");

            // Id is database-generated. PlaceEnum, Ranges and RangesWithLevels have no column.
            fluentMappingBuilder.Entity<ApprovalPattern>().HasTableName(tabela)
                .HasPrimaryKey(x => x.Id).HasIdentity(x => x.Id)
                .Ignore(x => x.PlaceEnum)
                .Ignore(x => x.Ranges)
                .Ignore(x => x.RangesWithLevels);
        }
    }
}
