/*
 * Stores and queries additive conclusion-date records through LinqToDB, delegating all work to the
 * base repository. Single-record lookups match on id or additive id. The list query joins to
 * contract modification lines and returns only the date fields. DefineMappingScheme maps both the
 * conclusion-date entity and the ContractAdditive entity onto prefixed table names, so queries
 * over either resolve against the same naming scheme.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts.ContractAdditives
{
    public class ContractAdditiveDateConclusionRepository : BaseRepository<ContractAdditiveDateConclusion>, IContractAdditiveDateConclusionRepository
    {
        public ContractAdditiveDateConclusionRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public int Add(ContractAdditiveDateConclusion contractAdditiveDateConclusion)
            => Add(contractAdditiveDateConclusion, null);

        public ContractAdditiveDateConclusion GetByKey(int id)
            => GetRecordBy(x => x.Id == id);

        /// <summary>
        /// Matches on the owning additive's id and returns a single record through GetRecordBy.
        /// </summary>
        public ContractAdditiveDateConclusion GetByContractAditive(int contractAdditiveId)
            => GetRecordBy(x => x.ContractAdditiveId == contractAdditiveId);

        public void Remove(ContractAdditiveDateConclusion contractAdditiveDateConclusion)
            => Remove(null, contractAdditiveDateConclusion);

        public void Update(ContractAdditiveDateConclusion contractAdditiveDateConclusion)
            => Update(contractAdditiveDateConclusion, null);

        /// <summary>
        /// Joins each conclusion-date record to modification lines whose DocId equals its
        /// ContractAdditiveId, keeping lines that match both the modification id and the place id.
        /// If one additive appears on several matching lines, its dates come back once per line.
        /// </summary>
        public List<ContractAdditiveDateConclusion> GetByContractModificationIdAndStatus(int contractModificationId, int placeId)
            => Get(db =>
            (from contractAdditiveDate in GetTable<ContractAdditiveDateConclusion>(db)
            join contractModificationLine in GetTable<Domain.Contracts.ContractModification.ContractModificationLine>(db) on contractAdditiveDate.ContractAdditiveId equals contractModificationLine.DocId
            where contractModificationLine.ContractModificationId == contractModificationId
            where contractModificationLine.PlaceId == placeId
            select new ContractAdditiveDateConclusion
            {
                // Only the four date fields are copied, so Id and ContractAdditiveId in the
                // results stay 0 and LockDate stays false.
                NewDate = contractAdditiveDate.NewDate,
                NewDateEnd = contractAdditiveDate.NewDateEnd,
                OldDate = contractAdditiveDate.OldDate,
                OldDateEnd = contractAdditiveDate.OldDateEnd
            }).ToList());

        /// <summary>
        /// Maps the entity's table and identity key, and also maps ContractAdditive here.
        /// ContractAdditive leaves out its lines, its conclusion object and its enum-typed
        /// properties, so LinqToDB does not look for columns with those names.
        /// </summary>
        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
            // The table name is built by AddonPrefix from the entity name rather than hard-coded,
            // and the same is done for ContractAdditive below.
            var contractAdditivesDateConclusionModel = AddonHelper.AddonPrefix("ContractAdditiveDateConclusion");

            fluentMappingBuilder
            .Entity<ContractAdditiveDateConclusion>()
            .HasTableName(contractAdditivesDateConclusionModel)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id);

            var contractAdditive = AddonHelper.AddonPrefix("ContractAdditive");

            fluentMappingBuilder
            .Entity<ContractAdditive>()
            .HasTableName(contractAdditive)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id)
            .Ignore(x => x.Lines)
            .Ignore(x => x.DateConclusion)
            .Ignore(x => x.ContractAdditiveReadjustTypeEnum)
            .Ignore(x => x.TypeEnum)
            .Ignore(x => x.StatusEnum)
            .Ignore(x => x.ObjTypeSboEnum)
            .Ignore(x => x.ApprovalByEnum)
            .Ignore(x => x.CreatedByEnum);
        }
    }
}
