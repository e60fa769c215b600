/*
 * Reads contract line items and checks their measurement links. Each query is built as a
 * TableQuery over an empty adapter from DBContractOne.CreateObject, which then runs it and returns
 * typed rows. Both list methods filter by contract line, and the measurement one also requires
 * UseInMeasurement to be true. ContractLineItem.ValidIfRemove relies on HasMeasurementLineLinked
 * to block removal.
 */
using ContractOne.DI.Factory;
using ContractOne.Domain;
using Obberel.DI;
using ContractOne.DI.Measurements;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractLineItems
{
    public class ContractLineItemQueries : IContractLineItemQueries
    {
        public List<ContractLineItem> GetLineItemsByContractLineId(int contractLineId)
        {
            var lineItem = DBContractOne.CreateObject<ContractLineItem>();

            var tableQuery = new TableQuery(lineItem);
            tableQuery.Where.Add(new QueryParam(lineItem.Collumns[ContractLineItem.FieldsName.ContractLineId], contractLineId));
            
            return lineItem.FillCollection<ContractLineItem>(tableQuery);            
        }

        public List<ContractLineItem> GetValidLineItemsToMeasurement(int contractLineId)
        {
            var lineItem = DBContractOne.CreateObject<ContractLineItem>();

            var tableQuery = new TableQuery(lineItem);
            tableQuery.Where.Add(new QueryParam(lineItem.Collumns[ContractLineItem.FieldsName.ContractLineId], contractLineId));
            // This second condition keeps only items flagged for use in measurement.
            tableQuery.Where.Add(new QueryParam(lineItem.Collumns[ContractLineItem.FieldsName.UseInMeasurement], true));

            return lineItem.FillCollection<ContractLineItem>(tableQuery);
        }

        /// <summary>
        /// Returns false for Id 0 without querying, so unsaved items count as unlinked. Otherwise
        /// it joins measurements (T0) to their lines (T1) where the measurement Id equals
        /// MeasurementId. It then keeps this item's lines whose measurement is PendingApproved or
        /// PendingCorrection and reports whether any row comes back.
        /// </summary>
        public bool HasMeasurementLineLinked(int contractLineItemId)
        {
            if(0 == contractLineItemId) return false;

            var measurement = DBContractOne.CreateObject<ContractOne.DI.Measurements.Measurement>();
            var measurementLine = DBContractOne.CreateObject<ContractOne.DI.Measurements.MeasurementLine>();

            var tableQuery = new TableQuery(measurement, false, "T0");
            var joinTableQuery = new TableQuery(measurementLine, false, "T1");

            tableQuery.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.Id]);
            
            var joinParam = new QueryParam(measurement.Collumns[Measurement.FieldsName.Id]);
            joinParam.Value1Column = new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementId]);
            
            tableQuery.Joins.Add(new Join(joinTableQuery, new WhereCollection(joinParam)));
            tableQuery.Where.Add(new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.ContractLineItemId], contractLineItemId));

            // The two status tests sit in their own collection, the second joined with Or, and
            // that collection is added to Wheres separately from the item filter.
            var whereStatusCollection = new WhereCollection();

            whereStatusCollection.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PendingApproved));
            whereStatusCollection.Add(new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PendingCorrection) { Relationship = eRelationship.Or });
            tableQuery.Wheres.Add(whereStatusCollection);

            var table = measurementLine.GetData(tableQuery);
            return ! 0.Equals(table.Rows.Count);
        }
    }
}
