/*
 * Persists history entries for contract amendments, each tied to an amendment and optionally to
 * one of its lines. Callers can pass a ready entity to Add, or let the four-argument Add build one
 * stamped with the current time. Reads filter by amendment id only.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts.ContractAdditives
{
    public class ContractAdditiveHistRepository : BaseRepository<ContractAdditiveHist>, IContractAdditiveHistRepository
    {
        public ContractAdditiveHistRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(ContractAdditiveHist contractAdditiveHist)
        {
            Add(contractAdditiveHist, null);
        }

        /// <summary>
        /// lineId defaults to 0 for entries that concern the amendment as a whole. DateAdd takes
        /// DateTime.Now, the server's local clock, not UTC.
        /// </summary>
        public void Add(HistSourceEnum sourceEnum, string hist, int additiveId, int lineId = 0)
        {
            var record = new ContractAdditiveHist();
            record.ContractAdditiveId = additiveId;
            record.LineId = lineId;
            record.Hist = hist;
            record.SourceEnum = sourceEnum;
            record.DateAdd = DateTime.Now;

            // Resolves to the single-argument Add above, which passes the record to the base
            // overload.
            Add(record);
        }

        public List<ContractAdditiveHist> GetAllcontractAdditiveHists(int ContractAdditiveId)
        {
            return GetListBy(x => x.ContractAdditiveId == ContractAdditiveId);
        }

        public void Remove(ContractAdditiveHist contractAdditiveHist)
        {
            // The entity goes second in this base overload, unlike in Add and Update.
            Remove(null, contractAdditiveHist);
        }

        public void Update(ContractAdditiveHist contractAdditiveHist)
        {
            Update(contractAdditiveHist, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            var tableName = AddonHelper.AddonPrefix("ContractAdditiveHist");

            fluentMappingBuilder
                .Entity<ContractAdditiveHist>()
                .HasTableName(tableName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.SourceEnum);
        }
    }
}
