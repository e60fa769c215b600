/*
 * Writes and reads the links between a destination measurement and the source measurements it was
 * built from, and pushes status changes from a destination back to its sources.
 * SaveMeasurementLinked makes one MeasurementLinked per billing calculation and hangs a line link
 * on it for each destination line drawn from that calculation's document. Adding the header saves
 * those lines through its after-add handler. The three SetMeasurements methods follow one pattern:
 * load every link for the destination, skip sources already at the target status, then load the
 * source, disable its log through the helper, apply the status, mark it modified and update it.
 */
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Measurements;

using Obberel.DI;

using System.Collections.Generic;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Queries;

namespace ContractOne.DI.Contracts.Measurements.MeasurementLinkeds
{
    public class MeasurementLinkedService : IMeasurementLinkedService
    {
        private ITableAdapterHelper _tableAdapterHelper;

        private MeasurementQuerys _msrQuery;

        public MeasurementLinkedService(ITableAdapterHelper tableAdapterHelper)
        {
            _tableAdapterHelper = tableAdapterHelper;
            // The query helper is built here rather than injected, so only the table adapter
            // helper can be swapped through the constructor.
            _msrQuery = new MeasurementQuerys();
    }

        /// <summary>
        /// Filters only on DestMeasurementId and returns every matching link, or an empty list when
        /// the destination has none.
        /// </summary>
        public List<MeasurementLinked> GetMeasurementLinkedsByMsrDestId(int destMeasurementId)
        {
            var msrLinked = DBContractOne.CreateObject<MeasurementLinked>();
            var query = new Obberel.DI.TableQuery(msrLinked, false);
            query.Where.Add(new Obberel.DI.QueryParam(msrLinked.Collumns[MeasurementLinked.FieldsName.DestMeasurementId], destMeasurementId));
            return msrLinked.FillCollection<MeasurementLinked>(query, null);
        }

        /// <summary>
        /// One header per calculation. Example: calculations with DocId 7 and 9, and destination
        /// lines referring to source measurements 7, 7 and 9, give a header for 7 with two lines
        /// and a header for 9 with one. Destination lines without a MeasurementLineRef are skipped.
        /// A calculation that matches no line still gets a header with an empty Lines list.
        /// </summary>
        public void SaveMeasurementLinked(IEnumerable<BillingCalculation> billCalcs, Measurement measurementDest)
        {
            foreach (var calc in billCalcs)
            {
                var measurementLinked = DBContractOne.CreateObject<MeasurementLinked>();
                measurementLinked.DestMeasurementId = measurementDest.Id;
                // DocId is taken as the source measurement Id, and the inner loop matches it
                // against each line's MeasurementLineRef.MeasurementId.
                measurementLinked.SourceMeasurementId = calc.DocId;
                measurementLinked.SourceMeasurementTotal = calc.DocTotal;
                foreach (var line in measurementDest.Lines)
                {
                    if (line.MeasurementLineRef == null || line.MeasurementLineRef.MeasurementId != measurementLinked.SourceMeasurementId)
                        continue;

                    var measurementLinkedLine = DBContractOne.CreateObject<MeasurementLinkedLine>();
                    measurementLinkedLine.DestMeasurementLineId = line.Id;
                    measurementLinkedLine.SourceMeasurementLineId = line.MeasurementLineRef.Id;
                    measurementLinkedLine.SourceMeasurementLinePrice = line.MeasurementLineRef.PriceUnit;

                    measurementLinked.Lines.Add(measurementLinkedLine);
                }

                // Add fires OnAfterAdd, which copies the new header Id into each collected line
                // and saves them, so lines are never added separately here.
                measurementLinked.Add();

            }
        }

        public void SetMeasurementsBillingAllowed(int destMeasurementId)
        {
            var measurementsLinked = GetMeasurementLinkedsByMsrDestId(destMeasurementId);
            foreach (var measurementLinked in measurementsLinked)
            {
                // Sources already in BillingAllowed are skipped, so they are neither reloaded nor
                // updated again.
                if (_msrQuery.IsMeasurementStatus(measurementLinked.SourceMeasurementId, MeasurementStatusEnum.BillingAllowed))
                    continue;

                var measurementsOrigin = DBContractOne.GetByKey<Measurement>(measurementLinked.SourceMeasurementId);
                // DisableLog is applied to the loaded source before its status changes and Update
                // runs.
                _tableAdapterHelper.DisableLog(measurementsOrigin);
                measurementsOrigin.SetBillingAllowed();
                // The source is loaded as an existing record by GetByKey, and its state is set to
                // modified before Update is called.
                measurementsOrigin.SetModifyState();
                measurementsOrigin.Update();
            }
        }

        /// <summary>
        /// Same steps as SetMeasurementsBillingAllowed, with PaymentProvisioned as the status that
        /// is checked and then applied.
        /// </summary>
        public void SetMeasurementsProvisioned(int destMeasurementId)
        {
            var measurementsLinked = GetMeasurementLinkedsByMsrDestId(destMeasurementId);
            foreach (var measurementLinked in measurementsLinked)
            {
                if (_msrQuery.IsMeasurementStatus(measurementLinked.SourceMeasurementId, MeasurementStatusEnum.PaymentProvisioned))
                    continue;

                var measurementsOrigin = DBContractOne.GetByKey<Measurement>(measurementLinked.SourceMeasurementId);
                _tableAdapterHelper.DisableLog(measurementsOrigin);
                measurementsOrigin.SetProvisioned();
                measurementsOrigin.SetModifyState();
                measurementsOrigin.Update();
            }
        }

        /// <summary>
        /// Same steps again, checking and applying Approved to each linked source that is not yet
        /// approved.
        /// </summary>
        public void SetMeasurementsApprove(int destMeasurementId)
        {
            var measurementsLinked = GetMeasurementLinkedsByMsrDestId(destMeasurementId);
            foreach (var measurementLinked in measurementsLinked)
            {
                if (_msrQuery.IsMeasurementStatus(measurementLinked.SourceMeasurementId, MeasurementStatusEnum.Approved))
                    continue;

                var measurementsOrigin = DBContractOne.GetByKey<Measurement>(measurementLinked.SourceMeasurementId);
                _tableAdapterHelper.DisableLog(measurementsOrigin);
                measurementsOrigin.SetApprove();
                measurementsOrigin.SetModifyState();
                measurementsOrigin.Update();
            }
        }
    }
}
