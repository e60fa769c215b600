/*
 * Reads the sale rep ranges of a contract line and checks whether any range uses a given revenue
 * type. The range query always filters on the line id and adds up to two date groups. Each group
 * is an Or between a bound and a null check, so a range that overlaps the requested period, or is
 * open on that side, is kept.
 */
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.Infra.Contracts
{
    public class ContractLineSaleRepRangeRepository : IContractLineSaleRepRangeRepository
    {
        /// <summary>
        /// Leaving either date at DateTime.MinValue drops its bound. With both dates at MinValue,
        /// every range of the line is returned, so a call with default dates acts as a plain lookup
        /// by line.
        /// </summary>
        public List<ContractLineSaleRepRange> GetSaleRepRangeByCntLineId(int contractLineId, DateTime effDateInitial, DateTime effDateFinal)
        {
            var contractLineSaleRepRange = DBContractOne.CreateObject<ContractLineSaleRepRange>();

            var tableQuery = new TableQuery(contractLineSaleRepRange, false);

            tableQuery.Where.Add(new QueryParam(contractLineSaleRepRange.Collumns[ContractLineSaleRepRange.FieldsName.ContractLineId], contractLineId));

            // A range qualifies when it starts on or before the last moment of the final day, or
            // has no start date at all.
            if (effDateFinal > DateTime.MinValue)
            {
                // The bound and its null check are placed in one WhereCollection, with Or set on
                // the second item, so that together they form a single alternative.
                tableQuery.Wheres.Add(
                    new WhereCollection
                    {
                        new QueryParam(contractLineSaleRepRange.Collumns[ContractLineSaleRepRange.FieldsName.EffectiveDateInitial], eCondition.LessEqual, effDateFinal.LastHour()),
                        new QueryParam(contractLineSaleRepRange.Collumns[ContractLineSaleRepRange.FieldsName.EffectiveDateInitial], eCondition.IsNull) { Relationship = eRelationship.Or }
                    }
                );
            }

            // A range qualifies when it ends on or after the first moment of the initial day, or has
            // no end date; e.g. a period of 5 to 10 March keeps a range running 1 to 5 March.
            if (effDateInitial > DateTime.MinValue)
            {
                tableQuery.Wheres.Add(
                    new WhereCollection
                    {
                        new QueryParam(contractLineSaleRepRange.Collumns[ContractLineSaleRepRange.FieldsName.EffectiveDateFinal], eCondition.GreatEqual, effDateInitial.FirstHour()),
                        new QueryParam(contractLineSaleRepRange.Collumns[ContractLineSaleRepRange.FieldsName.EffectiveDateFinal], eCondition.IsNull) { Relationship = eRelationship.Or }
                    }
                );
            }

            return contractLineSaleRepRange.FillCollection<ContractLineSaleRepRange>(tableQuery);
        }
        /// <summary>
        /// Selects only the Id column of ranges with this revenue type and returns true when at
        /// least one row comes back. All matching rows are fetched rather than counted in SQL.
        /// </summary>
        public bool ExistSaleRepRangeByRevenueType(int revenueTypeId)
        {
            var contractLineSaleRepRange = DBContractOne.CreateObject<ContractLineSaleRepRange>();

            var tableQuery = new TableQuery(contractLineSaleRepRange, false);
            tableQuery.Fields.Add(contractLineSaleRepRange.Collumns[ContractLineSaleRepRange.FieldsName.Id]);
            tableQuery.Where.Add(new QueryParam(contractLineSaleRepRange.Collumns[ContractLineSaleRepRange.FieldsName.RevenueTypeId], revenueTypeId));

            var table = contractLineSaleRepRange.GetData(tableQuery);

            return table.Rows.Count > 0;
        }
    }
}
