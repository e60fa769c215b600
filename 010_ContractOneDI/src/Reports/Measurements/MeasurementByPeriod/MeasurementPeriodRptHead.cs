/*
 * Builds the header and totals block of a per-period measurement report.
 * FillByMeasurementPeriodRpt copies contract and measurement header values, mostly from a
 * MeasurementPeriodRpt row and a few from the Measurement entity. It then computes three net
 * totals from the report's summary lines, discounts and taxes. The object holds no other state,
 * and each fill overwrites the properties it touches.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Reports.Measurements.MeasurementByPeriod
{
    public class MeasurementPeriodRptHead
    {
        public int HeadContractId { get; set; }
        public string HeadContractIdAndNumber { get; set; }
        public string HeadContractObject { get; set; }
        public decimal HeadContractBalanceInitialAndAditivesService { get; set; }
        public decimal HeadCurrentBalancePi { get; set; }
        public decimal HeadCurrentBalancePiAndReadjustment { get; set; }
        public decimal HeadDisagreementBalance { get; set; }
        public string HeadMeasurementCardCodeAndName { get; set; }
        public int HeadMeasurementId { get; set; }
        public int HeadMeasurementSequenceNumber { get; set; }
        public string HeadMeasurementStatusDesc { get; set; }
        public string HeadContractLineItemCodeAndName { get; set; }
        public string HeadMeasurementComments { get; set; }
        public string HeadMeasurementTX_CodCei { get; set; }
        public DateTime HeadMeasurementDateAdd { get; set; }
        public DateTime HeadMeasurementDueDate { get; set; }
        public DateTime HeadMeasurementRefDateInitial { get; set; }
        public DateTime HeadMeasurementRefDateFinal { get; set; }

        /// <summary>
        /// Net totals are the summary line values less discounts and taxes. They stay 0 until
        /// FillByMeasurementPeriodRpt runs with a non-null report row.
        /// </summary>
        public decimal SummaryPreviousValue { get; set; }
        public decimal SummaryPeriodValue { get; set; }
        public decimal SummaryAccumulatedValue { get; set; }

        /// <summary>
        /// Whenever periodRpt is non-null, measurement must be too, since its Comments and DueDate
        /// are read with no check. Each of the three lists is summed in full.
        /// </summary>
        public void FillByMeasurementPeriodRpt(ContractOne.DI.Measurements.Measurement measurement, MeasurementPeriodRpt periodRpt, IList<MeasurementPeriodRptSummaryLine> periodRptSummaryLines, IList<MeasurementPeriodRptDiscount> periodRptDiscounts, IList<MeasurementPeriodRptTax> periodRptTaxex)
        {
            // A null report row leaves every property untouched, including the totals, so an
            // object filled earlier keeps its old values.
            if (periodRpt == null)
                return;

            this.HeadContractId = periodRpt.HeadContractId;
            this.HeadContractIdAndNumber = periodRpt.HeadContractIdAndNumber;
            this.HeadContractObject = periodRpt.HeadContractObject;
            this.HeadContractBalanceInitialAndAditivesService = periodRpt.HeadContractBalanceInitialAndAditivesService;
            this.HeadDisagreementBalance = periodRpt.HeadDisagreementBalance;
            this.HeadMeasurementCardCodeAndName = periodRpt.HeadMeasurementCardCodeAndName;
            this.HeadMeasurementId = periodRpt.HeadMeasurementId;
            this.HeadMeasurementSequenceNumber = periodRpt.HeadMeasurementSequenceNumber;
            this.HeadMeasurementStatusDesc = periodRpt.HeadMeasurementStatusDesc;
            this.HeadContractLineItemCodeAndName = periodRpt.HeadContractLineItemCodeAndName;
            // Comments and due date come from the measurement entity rather than from the report
            // row, unlike the fields around them.
            this.HeadMeasurementComments = measurement.Comments;
            this.HeadMeasurementTX_CodCei = periodRpt.HeadMeasurementTX_CodCei;
            this.HeadMeasurementDateAdd = periodRpt.HeadMeasurementDateAdd;
            this.HeadMeasurementDueDate = measurement.DueDate;
            this.HeadMeasurementRefDateInitial = periodRpt.HeadMeasurementRefDateInitial;
            this.HeadMeasurementRefDateFinal = periodRpt.HeadMeasurementRefDateFinal;
            this.HeadCurrentBalancePi = periodRpt.HeadCurrentBalancePi;
            this.HeadCurrentBalancePiAndReadjustment = periodRpt.HeadCurrentBalancePiAndReadjustment;

            // The three totals are independent because each reads only the lists, so their order
            // does not matter. Empty lists sum to 0.
            SetSummaryPreviousValue(periodRptSummaryLines, periodRptDiscounts, periodRptTaxex);
            SetSummaryPeriodValue(periodRptSummaryLines, periodRptDiscounts, periodRptTaxex);
            SetSummaryAccumulatedValue(periodRptSummaryLines, periodRptDiscounts, periodRptTaxex);
        }

        /// <summary>
        /// Example: lines with PreviousValue 1000 and 500, one discount of 50 and one tax of 30
        /// give 1500 - 50 - 30 = 1420. Discounts and taxes are subtracted as stored, so a negative
        /// stored value raises the total.
        /// </summary>
        private void SetSummaryPreviousValue(IList<MeasurementPeriodRptSummaryLine> periodRptSummaryLines, IList<MeasurementPeriodRptDiscount> periodRptDiscounts, IList<MeasurementPeriodRptTax> periodRptTaxex) => this.SummaryPreviousValue = periodRptSummaryLines.Sum(c => c.PreviousValue) - periodRptDiscounts.Sum(c => c.PreviousValue) - periodRptTaxex.Sum(c => c.PreviousValue);

        /// <summary>
        /// Same formula, applied to the values for the current period only.
        /// </summary>
        private void SetSummaryPeriodValue(IList<MeasurementPeriodRptSummaryLine> periodRptSummaryLines, IList<MeasurementPeriodRptDiscount> periodRptDiscounts, IList<MeasurementPeriodRptTax> periodRptTaxex) => this.SummaryPeriodValue = periodRptSummaryLines.Sum(c => c.PeriodValue) - periodRptDiscounts.Sum(c => c.PeriodValue) - periodRptTaxex.Sum(c => c.PeriodValue);

        /// <summary>
        /// Uses each row's own AccumulatedValue rather than adding the previous and period totals,
        /// so it reflects whatever the rows hold.
        /// </summary>
        private void SetSummaryAccumulatedValue(IList<MeasurementPeriodRptSummaryLine> periodRptSummaryLines, IList<MeasurementPeriodRptDiscount> periodRptDiscounts, IList<MeasurementPeriodRptTax> periodRptTaxex) => this.SummaryAccumulatedValue = periodRptSummaryLines.Sum(c => c.AccumulatedValue) - periodRptDiscounts.Sum(c => c.AccumulatedValue) - periodRptTaxex.Sum(c => c.AccumulatedValue);
    }
}
