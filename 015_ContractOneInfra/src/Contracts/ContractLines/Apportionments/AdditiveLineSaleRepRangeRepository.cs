/*
 * Reads apportionment rows and additive-line sales-rep ranges with raw SQL against the IV_C1
 * tables, and sends each statement through ToSQLAnsi and the base repository's Get. Effective
 * apportionments are fetched in two steps. GeteCurrentEffectiveDate first settles which date to
 * use. GetEffectiveApportionments then selects the rows stamped with exactly that date for the
 * given contract and line. The date is always bound as a parameter, written as a positional "?"
 * when Runtime.IsHana is set and as "@date" otherwise, while the ids are written into the SQL
 * text.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Services.Contracts.ContractAdditives;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts.ContractLines.Apportionments

{
    public class AdditiveLineSaleRepRangeRepository : BaseRepository<Apportionment>, IAdditiveLineSaleRepRangeRepository

    {
        public AdditiveLineSaleRepRangeRepository(IConnectionControl connectionControl) : base(connectionControl) { }

        public List<Apportionment> GetEffectiveApportionments(int pContractId, int pContractLineId, System.DateTime pCurrentDate)

        {
            // The date is resolved first, so the second query filters on the value that step
            // returns rather than on the raw argument, which may still carry a time of day.
            var currentDate = GeteCurrentEffectiveDate(pContractId, pContractLineId, pCurrentDate);
            // The DataParameter is named "date" to match the "@date" placeholder, and the same
            // parameter also fills the positional "?" on HANA; the result is an empty list when no
            // row carries that date.
            return this.Get(db => db.Query<Apportionment>(($"SELECT * FROM [IV_C1_Apportionment] WHERE [EffectiveDate] = {(Runtime.IsHana ? "?" : "@date")} AND " +
                                                                                                $" [ContractId] = {pContractId} " +
                                                                                                $" AND " +
                                                                                                $" [ContractLineId] = {pContractLineId} " +
                                                                                                $" ORDER BY [EffectiveDate] " +
                                                                                                $" DESC").ToSQLAnsi(), new DataParameter("date", currentDate)).ToList(), null);

        }

        public System.DateTime GeteCurrentEffectiveDate(int pContractId, int pContractLineId, System.DateTime currentDate)

        {
            // Only the day part of currentDate is compared. The query returns the first matching
            // row's EffectiveDate, and when nothing matches it falls back to currentDate.Date. For
            // example, an input of 14:30 on some day yields midnight of that day when no row
            // exists.
            return this.Get(db => db.Query<Apportionment>(($"SELECT TOP 1 EffectiveDate FROM [IV_C1_Apportionment] WHERE [EffectiveDate] = {(Runtime.IsHana ? "?" : "@date")} AND " +
                                                                                                                           $" [ContractId] = {pContractId} " +
                                                                                                                           $" AND " +
                                                                                                                           $" [ContractLineId] = {pContractLineId} " +
                                                                                                                           $" ORDER BY [EffectiveDate] " +
                                                                                                                           $"  DESC").ToSQLAnsi(), new DataParameter("date", currentDate.Date)).FirstOrDefault()?.EffectiveDate ?? currentDate.Date, null);
        }
        public List<AdditiveLineSaleRepRange> GetSaleRepRangeByAdditiveLineId(int additiveLineId)
        {
            return Get(db => db.Query<AdditiveLineSaleRepRange>($"SELECT * FROM [IV_C1_AdditiveLineSaleRepRange] WHERE [AdditiveLineId] = {additiveLineId} ".ToSQLAnsi()).ToList(), null);
        }
        /// <summary>
        /// Returns true when at least one sales-rep range references the revenue type; every
        /// matching row is loaded before the count is taken.
        /// </summary>
        public bool ExistSaleRepRangeByRevenueType(int revenueTypeId)
        {
            return Get(db => db.Query<AdditiveLineSaleRepRange>($"SELECT * FROM [IV_C1_AdditiveLineSaleRepRange] WHERE [RevenueTypeId] = {revenueTypeId} ".ToSQLAnsi()).Count() > 0, null);
        }

        /// <summary>
        /// Registers no fluent mapping for this repository.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
