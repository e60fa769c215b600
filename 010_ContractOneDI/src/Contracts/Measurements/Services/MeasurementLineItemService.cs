/*
 * Keeps a measurement's lines in step with an edited list of line items for one contract line.
 * ChangeMeasurementLines is the entry point. It gathers the measurement's non-removed lines for
 * that contract line and validates the items. It then either reconciles lines against items in
 * ManagementMeasurementLines or, when the list is empty and a condition on those lines holds,
 * replaces them with a single plain line built from the contract line. Reconciliation adds lines
 * for new items and for contract-list items not yet present, updates lines whose
 * ContractLineItemId matches an item, and removes the rest, refreshing the measurement total after
 * each add or update. Removal drops unsaved lines from the collection but only flags saved ones,
 * along with their item history.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Measurements.MeasurementLineItems;
using ContractOne.DI.Contracts.Measurements.Repositories;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;

using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using Obberel.Framework;

namespace ContractOne.DI.Contracts.Measurements.Services
{
    public class MeasurementLineItemService : IMeasurementLineItemService
    {
        private IMeasurementLineItemRepository _msrLineItemRepository;
        private IInstallmentService _installmentService;
        public MeasurementLineItemService(
            IMeasurementLineItemRepository msrLineItemRepository,
            IInstallmentService installmentService
            )
        {
            _msrLineItemRepository = msrLineItemRepository;
            _installmentService = installmentService;
        }

        /// <summary>
        /// The installment refresh runs only when items are present and an installment is passed.
        /// With an empty list, the original line is restored when either of the two checks on
        /// msrLines holds; otherwise the lines are left unchanged.
        /// </summary>
        public void ChangeMeasurementLines(
            Contract contract, 
            Measurement measurement, 
            MeasurementLine msrLine, 
            List<MeasurementLineItem> lineItems, 
            Installment installment = null)
        {

            var query = new ContractQuery();
            var contractLine = DBContractOne.GetByKey<ContractLine>(msrLine.ContractLineId);
            var msrLines = GetMeasurementLinesByContractLineId(measurement, msrLine.ContractLineId);
            // Summed before validation runs. This total of all item totals is what the installment
            // refresh receives.
            var balanceBillingRate = lineItems.Sum(c => c.Total);

            // Every item is validated before any line is added, updated or removed.
            lineItems.ForEach(c => c.Validation());

            if (!lineItems.IsEmpty())
            {
                ManagementMeasurementLines(contract, measurement, msrLines, lineItems, contractLine, msrLine.InstallmentId);
                if (installment != null)
                    _installmentService.RefreshDocTotalOfInstallments(installment, balanceBillingRate);
                
            }
            else if (lineItems.IsEmpty() && !msrLines.Any(c => (decimal.Zero).Equals(c.ContractLineItemId)))
                RestoreOriginalLine(contract, contractLine, measurement, msrLines);
            else if (lineItems.IsEmpty() && msrLines.Any(c => c.IsMsrLineItemSourceNewItem()))
                RestoreOriginalLine(contract, contractLine, measurement, msrLines);

        }


        private void ManagementMeasurementLines(
            Contract contract, 
            Measurement measurement, 
            List<MeasurementLine> msrLines, 
            List<MeasurementLineItem> lineItems,
            ContractLine contractLine,
            int intallmentIdFromOriginalMsrLine)
        {
            var itemsToAppend = lineItems.Where(c => c.IsSourceNewItem());
            var itensContractList = lineItems.Where(c => c.IsSourceContractItemList());
            foreach (var item in itemsToAppend)
            {
                AddMsrLine(measurement, contract, contractLine, item, intallmentIdFromOriginalMsrLine);
                RefreshTotalFromMeasurement(measurement);

            }

            // For each new item, removes the line its MeasurementLineRef points to when no item in
            // the list shares that line's ContractLineItemId.
            foreach (var lineItem in itemsToAppend)
            {
                if (!lineItems.Any(c => c.ContractLineItemId.Equals(lineItem.MeasurementLineRef.ContractLineItemId)))
                    RemoveMeasurementLine(measurement, lineItem.MeasurementLineRef);
            }

            foreach (var currMsrLine in msrLines)
            {
                
                foreach (var item in itensContractList)
                {
                    if (!msrLines.Any(c => c.ContractLineItemId.Equals(item.ContractLineItemId)) &&
                        !measurement.Lines.Any(c => c.ContractLineItemId.Equals(item.ContractLineItemId)))
                    {
                        AddMsrLine(measurement, contract, contractLine, item, intallmentIdFromOriginalMsrLine);
                        RefreshTotalFromMeasurement(measurement);
                    }

                    if (currMsrLine.ContractLineItemId.Equals(item.ContractLineItemId))
                    {
                        UpdateMsrLine(currMsrLine, item);
                        RefreshTotalFromMeasurement(measurement);
                    }
                }

                if (!itensContractList.Any(c => c.ContractLineItemId.Equals(currMsrLine.ContractLineItemId) && c.IsSourceContractItemList()))
                    RemoveMeasurementLine(measurement, currMsrLine);
            }
        }

        /// <summary>
        /// Builds the line from the contract line, overlays the item, applies contract taxes, takes
        /// the discount flag from the measurement and the installment from the original line, then
        /// fills history. LineItemRef is a copy of the item pointing back at the new line. Tax
        /// fields are recalculated only after the line is in measurement.Lines.
        /// </summary>
        private void AddMsrLine(Measurement measurement, Contract contract, ContractLine contractLine, MeasurementLineItem item, int intallmentIdFromOriginalMsrLine)
        {
            var newMsrLine = DBContractOne.CreateObject<MeasurementLine>();
            measurement.FillMsrLineBy(contract, contractLine, newMsrLine, null);
            newMsrLine.FillByContractLineItem(item);
            newMsrLine.SetTaxByContract(contract.Taxes.ToList());
            newMsrLine.UseDiscountLine = measurement.UseDiscountLine;
            newMsrLine.InstallmentId = intallmentIdFromOriginalMsrLine;
            FillMeasurementLineItem(newMsrLine, item);
            newMsrLine.LineItemRef = new MeasurementLineItem(item);
            newMsrLine.LineItemRef.MeasurementLineRef = newMsrLine;
            measurement.Lines.Add(newMsrLine);
            newMsrLine.ChangeFieldsOfTaxWhenChangeMsrLineValue();


        }

        /// <summary>
        /// Plain line filled from the contract line alone, with no item, history or installment.
        /// Used by RestoreOriginalLine.
        /// </summary>
        private void AddMsrLine(Measurement measurement, Contract contract, ContractLine contractLine)
        {
            var newMsrLine = DBContractOne.CreateObject<MeasurementLine>();
            measurement.FillMsrLineBy(contract, contractLine, newMsrLine, null);
            measurement.Lines.Add(newMsrLine);
        }
        /// <summary>
        /// Refills the line from the item, then rebuilds its history while keeping any existing
        /// history Id.
        /// </summary>
        private void UpdateMsrLine(MeasurementLine msrLine, MeasurementLineItem item)
        {
            msrLine.SetModifyState();
            msrLine.FillByContractLineItem(item);
            msrLine.SetModifyState();
            FillMeasurementLineItemAndUpdate(msrLine, item);

        }

        /// <summary>
        /// Lines still in Insert state were never saved, so they are simply dropped. Saved lines
        /// are flagged Remove instead. Their measurement and line taxes are removed in both cases.
        /// </summary>
        private void RemoveMeasurementLine(Measurement measurement, MeasurementLine measurementLine)
        {
            if (eState.Insert.Equals(measurementLine.StateRecord))
                measurement.Lines.Remove(measurementLine);
            else
                SetRemoveMeasurementLine(measurementLine);

            measurement.RemoveMsrTaxAndMsrLineTax(measurementLine);

        }
        /// <summary>
        /// Loads the line's history first, so an existing history row is flagged Remove together
        /// with the line.
        /// </summary>
        private void SetRemoveMeasurementLine(MeasurementLine measurementLine)
        {
            measurementLine.StateRecord = eState.Remove;
            measurementLine.FillMeasurementLineItemHist();
            if (measurementLine.MeasurementLineItemHist != null)
                measurementLine.MeasurementLineItemHist.StateRecord = eState.Remove;
        }

        /// <summary>
        /// Copies the measurement Id onto every line, including ones just added, before
        /// RefreshTotal recomputes the total.
        /// </summary>
        private void RefreshTotalFromMeasurement(Measurement measurement)
        {
            measurement.Lines.ToList().ForEach(l => l.MeasurementId = measurement.Id);
            measurement.RefreshTotal();
        }

        /// <summary>
        /// Removes the lines that match the filter, then adds exactly one plain line for the
        /// contract line.
        /// </summary>
        private void RestoreOriginalLine(Contract contract, ContractLine contractLine, Measurement measurement, List<MeasurementLine> msrLines)
        {
            var msrLinesToRemove = msrLines.Where(c => !(decimal.Zero).Equals(c.ContractLineItemId) || c.IsMsrLineItemSourceNewItem());

            foreach (var lineRemove in msrLinesToRemove)
            {
                RemoveMeasurementLine(measurement, lineRemove);
            }

            AddMsrLine(measurement, contract, contractLine);
        }

        /// <summary>
        /// Lines already flagged Remove are left out, so a repeated edit does not act on them
        /// again.
        /// </summary>
        private List<MeasurementLine> GetMeasurementLinesByContractLineId(Measurement measurement, int contractLineId)
        {
            return measurement.Lines.Where(c => c.ContractLineId.Equals(contractLineId) && !eState.Remove.Equals(c.StateRecord)).ToList();
        }

        public List<MeasurementLineItem> CreateMsrLineItens(List<ContractLineItems.ContractLineItem> contractLineItems)
        {
            var result = new List<MeasurementLineItem>();
            foreach (var item in contractLineItems)
            {
                var newMsrLineItem = DBContractOne.CreateObject<MeasurementLineItem>();
                newMsrLineItem.FillByContractLineItem(item);
                result.Add(newMsrLineItem);
            }

            return result;
        }

        /// <summary>
        /// Produces one item per line, in the same order. A missing LineItemRef is loaded from the
        /// repository and cached on the line. If none is found, the new item keeps its created
        /// values but is still linked to the line.
        /// </summary>
        public List<MeasurementLineItem> CreateMsrLineItens(List<MeasurementLine> measurementLines)
        {
            var result = new List<MeasurementLineItem>();

            foreach (var msrLine in measurementLines)
            {
                var newMsrLineItem = DBContractOne.CreateObject<MeasurementLineItem>();
                if (msrLine.LineItemRef == null)
                {
                    var lineItemRef = _msrLineItemRepository.GetMeasurementLineItemByMeasurementLineId(msrLine.Id);
                    if (lineItemRef != null)
                    {
                        msrLine.LineItemRef = lineItemRef;
                        newMsrLineItem.FillByMeasurementLineItem(lineItemRef);
                    }

                }
                else
                    newMsrLineItem.FillByMeasurementLineItem(msrLine.LineItemRef);

                newMsrLineItem.MeasurementLineRef = msrLine;
                result.Add(newMsrLineItem);
            }

            return result;
        }

        /// <summary>
        /// The history takes the line's state, so a line in Insert state yields history in Insert
        /// state.
        /// </summary>
        private void FillMeasurementLineItem(MeasurementLine msrLine, MeasurementLineItem item)
        {
            msrLine.FillMeasurementLineItemHist(item);
            msrLine.MeasurementLineItemHist.StateRecord = msrLine.StateRecord;
        }

        /// <summary>
        /// Loads any existing history first. If there is one, refilling would replace it, so the
        /// old Id is put back. Example: history Id 42 before the fill means the rebuilt history
        /// also has Id 42.
        /// </summary>
        private void FillMeasurementLineItemAndUpdate(MeasurementLine msrLine, MeasurementLineItem item)
        {
            msrLine.FillMeasurementLineItemHist();
            if (msrLine.MeasurementLineItemHist == null)
                FillMeasurementLineItem(msrLine, item);
            else
            {
                var idHist = msrLine.MeasurementLineItemHist.Id;
                FillMeasurementLineItem(msrLine, item);
                msrLine.MeasurementLineItemHist.Id = idHist;
            }
        }
    }
}
