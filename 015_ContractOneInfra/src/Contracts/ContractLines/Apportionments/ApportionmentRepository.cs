using ContractOne.Common.Extentions;
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts.ContractLines.Apportionments
{
    /// <summary>
    /// Apportionments of contract lines (one row per line, effective date and business partner),
    /// as the web API's contract and additive services read and update them.
    /// </summary>
    public class ApportionmentRepository : BaseRepository<Apportionment>, IApportionmentRepository
    {
        public ApportionmentRepository(IConnectionControl connectionControl) : base(connectionControl) { }

        public Apportionment Get(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public void Update(Apportionment apportionment)
        {
            Update(apportionment, null);
        }

        public void Add(Apportionment apportionment)
        {
            Add(apportionment, null);
        }

        public void Remove(Apportionment apportionment)
        {
            Remove(null, apportionment);
        }

        /// <summary>
        /// Every split of the contract line effective up to the end of currentDate's day.
        /// </summary>
        public List<Apportionment> GetEffectiveApportionments(int contractId, int contractLineId, DateTime currentDate)
        {
            var lastHour = currentDate.LastHour();
            return GetWithTable(table => table.LoadWith(x => x.BusinessPartnerDto)
                .Where(x => x.ContractId == contractId
                            && x.ContractLineId == contractLineId
                            && x.EffectiveDate <= lastHour)
                .ToList());
        }

        public List<Apportionment> GetApportionmentsByContractLine(int contractLineId)
        {
            return GetListBy(x => x.ContractLineId == contractLineId);
        }

        /// <summary>
        /// The latest effective date of the line up to the end of currentDate's day; DateTime.MinValue
        /// when the line has none.
        /// </summary>
        public DateTime GeteCurrentEffectiveDate(int contractId, int contractLineId, DateTime currentDate)
        {
            var lastHour = currentDate.LastHour();
            return GetWithTable(table => table
                .Where(x => x.ContractId == contractId
                            && x.ContractLineId == contractLineId
                            && x.EffectiveDate <= lastHour)
                .OrderByDescending(x => x.EffectiveDate)
                .Select(x => x.EffectiveDate)
                .FirstOrDefault());
        }

        /// <summary>
        /// The table is mapped with the others in LoadCustomTablesRepository; here its business partner (by CardCode).
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            fluentMappingBuilder.Entity<Apportionment>()
                .Association(x => x.BusinessPartnerDto, x => x.CardCode, bp => bp.CardCode);
        }
    }
}
