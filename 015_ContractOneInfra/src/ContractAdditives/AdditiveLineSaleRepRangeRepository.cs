/*
 * Queries the sale-rep ranges defined on contract additive lines: it lists the ranges of one line,
 * and checks whether any range refers to a given revenue type.
 */
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using ContractOne.DI.Factory;
using Obberel.DI;
using Obberel.Framework;
using System.Collections.Generic;

namespace ContractOne.Infra.ContractAdditives
{
    public class AdditiveLineSaleRepRangeRepository : IAdditiveLineSaleRepRangeRepository
    {
        public List<AdditiveLineSaleRepRange> GetSaleRepRangeByAdditiveLineId(int additiveLineId)
        {
            AdditiveLineSaleRepRange dbSaleRepRange = DBContractOne.CreateObject<AdditiveLineSaleRepRange>();
            // Single-table query with no alias, filtered only by the line id.
            TableQuery tableQuerySaleRepRange = new TableQuery(dbSaleRepRange, false);

            tableQuerySaleRepRange.Where.Add(new QueryParam(dbSaleRepRange.Collumns[AdditiveLineSaleRepRange.FieldsName.AdditiveLineId],
                                                            additiveLineId));
            return dbSaleRepRange.FillCollection<AdditiveLineSaleRepRange>(tableQuerySaleRepRange);
        }

        public bool ExistSaleRepRangeByRevenueType(int revenueTypeId)
        {
            AdditiveLineSaleRepRange dbSaleRepRange = DBContractOne.CreateObject<AdditiveLineSaleRepRange>();
            TableQuery tableQuerySaleRepRange = new TableQuery(dbSaleRepRange, false);
            // Only the Id column is selected, because the caller only needs to know whether a row
            // exists.
            tableQuerySaleRepRange.Fields.Add(dbSaleRepRange.Collumns[AdditiveLineSaleRepRange.FieldsName.Id]);
            tableQuerySaleRepRange.Where.Add(new QueryParam(dbSaleRepRange.Collumns[AdditiveLineSaleRepRange.FieldsName.RevenueTypeId], revenueTypeId));
            var data = dbSaleRepRange.GetData(tableQuerySaleRepRange);
            // The row count is widened to decimal for the compare, so this is true as soon as one
            // range uses the revenue type.
            return data.Rows.Count > 0M;
        }

    }
}
