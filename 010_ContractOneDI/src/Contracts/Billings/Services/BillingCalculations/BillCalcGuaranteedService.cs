/*
 * Computes the billed total of a contract line whose value comes from sale reports, then splits
 * that total across guaranteed measurement amounts. Each AddSaleReport call clears the inherited
 * notifications and the line's report, range and guaranteed collections. It may then check that
 * the guaranteed contract lines found by three structure queries are covered, attaches the reports
 * and runs the calculation. The range step sets DocTotalTemp; the guaranteed step consumes it in
 * GuaranteedSeq order and leaves the remainder in DocTotal. A notification raised before the
 * guaranteed step forces DocTotal to zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Services.BillingCalculations.StructureQueries;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using Obberel.DI;


namespace ContractOne.DI.Contracts.Billings.Services.BillingCalculations
{
    /// <summary>
    /// Inherits NotificationContext, so AddNotification, ClearNotifications and HasNotifications
    /// work on one notification list per service instance, shared by every call made on that
    /// instance.
    /// </summary>
    public class BillCalcGuaranteedService : NotificationContext, IBillCalcGuaranteedService
    {
        /// <summary>
        /// Re-exposes the inherited notifications through the interface so callers can read the
        /// messages left by the last AddSaleReport call.
        /// </summary>
        public IReadOnlyCollection<Notification> NotificationsCtx => Notifications;
        public bool HasCtxNotifications => HasNotifications;
        /// <summary>
        /// Reassigned by GetContractLineGuaranteedIdsByInstallment and
        /// GetContractLineGuaranteedIdsByMeasurement each time they run, so it holds whichever
        /// structure query was built last; the constructor does not set it.
        /// </summary>
        private IBillCalcStructureGuaranteedQuery _guaranteedQuery;
        /// <summary>
        /// Supplies the value ranges read by the EachValueRange and OneValueRange calculations for
        /// a contract line and reference period.
        /// </summary>
        private IContractLineSaleRepRangeService _cntLineSaleRepRangeServ;        
        /// <summary>
        /// Used only by ValidOwnerInContract to load the contract and read its owner code.
        /// </summary>
        private ContractQuery _cntQuery;
        /// <summary>
        /// Column alias of the balance expression built by GetFieldBalance;
        /// GetContractLineGuaranteedIds filters on the same name, so both must stay in step.
        /// </summary>
        private const string BALANCE = "BALANCE";

        /// <summary>
        /// Only the range service is injected; the contract query is created here and the structure
        /// queries are created on each call.
        /// </summary>
        public BillCalcGuaranteedService(IContractLineSaleRepRangeService cntLineSaleRepRangeServ)
        {
            _cntLineSaleRepRangeServ = cntLineSaleRepRangeServ;            
            _cntQuery = new ContractQuery();
        }

        /// <summary>
        /// Overload without guaranteed validation: the reports are attached and the range step
        /// runs, but no guaranteed entries are supplied. After the clean-up, GuaranteedTotal and
        /// GuaranteedOwnerTotal come out as zero, and DocTotal equals the rounded DocTotalTemp when
        /// no notification is raised.
        /// </summary>
        public void AddSaleReport(BillingCalculation line, List<BillingCalculationSaleReport> saleReports)
        {
            // Lines not calculated from sale reports return untouched, without clearing
            // notifications left by an earlier call.
            if (!line.IsCalculationValueSaleReport()) return;

            // Clearing first lets HasCtxNotifications in AddBillCalcGuaranteeds reflect only this
            // line's calculation.
            ClearNotifications();
            // Emptying the collections before AddRange keeps repeated calls on the same line from
            // piling up reports, ranges and guaranteed entries.
            CleanReportsAndGuaranteeds(line);
            line.Reports.AddRange(saleReports);
            AddBillCalcGuaranteeds(line);
        }

        /// <summary>
        /// Checks that every guaranteed contract line found for the filters is present in
        /// guaranteeds before calculating. The structure queries behind the check can throw, and by
        /// then the line has already been cleaned.
        /// </summary>
        public void AddSaleReport(BillingCalculation line, List<BillingCalculationSaleReport> saleReports,
            List<BillingCalculationGuaranteed> guaranteeds, GuaranteedFilters filters)
        {
            if (!line.IsCalculationValueSaleReport()) return;

            ClearNotifications();
            CleanReportsAndGuaranteeds(line);

            if (IsValidGuaranteeds(guaranteeds, line, filters))
            {
                line.Reports.AddRange(saleReports);
                AddBillCalcGuaranteeds(line, guaranteeds);
                return;
            }

            // Reached only after a failed check: the reports were not attached, the collections
            // are still empty, and the error is already on the line and in the notifications.
            line.DocTotal = 0;
        }

        /// <summary>
        /// Same flow as the previous overload, except that lines in linesToAllow can cover missing
        /// guaranteed entries. New entries built from those lines are appended to the caller's
        /// guaranteeds list, which the calculation then consumes.
        /// </summary>
        public void AddSaleReport(BillingCalculation line, List<BillingCalculationSaleReport> saleReports,
            List<BillingCalculationGuaranteed> guaranteeds, List<BillingCalculation> linesToAllow, GuaranteedFilters filters)
        {
            if (!line.IsCalculationValueSaleReport()) return;

            ClearNotifications();
            CleanReportsAndGuaranteeds(line);

            if (IsValidGuaranteeds(guaranteeds, line, linesToAllow, filters))
            {
                line.Reports.AddRange(saleReports);
                AddBillCalcGuaranteeds(line, guaranteeds);
                return;
            }

            line.DocTotal = 0;
        }

        private bool IsValidGuaranteeds(List<BillingCalculationGuaranteed> guaranteeds, BillingCalculation line, GuaranteedFilters filters)
        {
            var contractId = line.ContractId;
            var cntLineGuaranteedIdsChecked = new List<BillingCalculationContractLineId>();
            // The three lookups run in this order, so a missing DateType throws from the
            // installment lookup before the other two run.
            var cntLineGuaranteedIdsByInst = GetContractLineGuaranteedIdsByInstallment(filters);
            var cntLineGuaranteedIdsByMsr = GetContractLineGuaranteedIdsByMeasurement(filters);
            var cntLineGuaranteedIdsByCalc = GetContractLineGuaranteedIdsByCalculation(filters);
            var result = true;

            cntLineGuaranteedIdsChecked.AddRange(cntLineGuaranteedIdsByInst);
            cntLineGuaranteedIdsChecked.AddRange(cntLineGuaranteedIdsByMsr);
            cntLineGuaranteedIdsChecked.AddRange(cntLineGuaranteedIdsByCalc);

            if (cntLineGuaranteedIdsChecked.Any() && 
                !cntLineGuaranteedIdsChecked.All(lineId => guaranteeds
                    .Any(guaranteed => guaranteed.ContractLineId.Equals(lineId.ContractLineId))))
            {
                AddErrorMessageAboutUnreleasedItems(line, contractId);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Walks the collected IDs one by one. An ID already covered by guaranteeds passes, and an
        /// ID matching a line in linesToAllow gets a new guaranteed entry appended. The first ID
        /// covered by neither sets result to false and stops the walk; entries appended before that
        /// failure stay in the caller's list.
        /// </summary>
        private bool IsValidGuaranteeds(List<BillingCalculationGuaranteed> guaranteeds, BillingCalculation line, List<BillingCalculation> linesToAllow,
            GuaranteedFilters filters)
        {
            var contractId = line.ContractId;
            var cntLineGuaranteedIdsChecked = new List<BillingCalculationContractLineId>();
            var cntLineGuaranteedIdsByInst = GetContractLineGuaranteedIdsByInstallment(filters);
            var cntLineGuaranteedIdsByMsr = GetContractLineGuaranteedIdsByMeasurement(filters);
            var cntLineGuaranteedIdsByCalc = GetContractLineGuaranteedIdsByCalculation(filters);
            var result = true;

            cntLineGuaranteedIdsChecked.AddRange(cntLineGuaranteedIdsByInst);
            cntLineGuaranteedIdsChecked.AddRange(cntLineGuaranteedIdsByMsr);
            cntLineGuaranteedIdsChecked.AddRange(cntLineGuaranteedIdsByCalc);

            foreach (var cntLineId in cntLineGuaranteedIdsChecked)
            {
                // The loop ends at the start of the iteration after a failure, so one uncovered ID
                // is enough to reject the whole set.
                if (!result) break;

                // Entries appended in earlier iterations are found here too, so an ID repeated
                // across queries is covered without adding a second entry.
                if (guaranteeds.Any(guaranteed => guaranteed.ContractLineId.Equals(cntLineId.ContractLineId))) continue;

                if (linesToAllow.Any(lineToAllow => lineToAllow.ContractLineId.Equals(cntLineId.ContractLineId)))
                {
                    // FirstOrDefault cannot return null here because the Any check above matched
                    // the same condition.
                    var lineToAllow = linesToAllow.FirstOrDefault(c => c.ContractLineId.Equals(cntLineId.ContractLineId));
                    // Created through the DBContractOne factory and then filled from the allowed
                    // calculation line.
                    var guaranteed = DBContractOne.CreateObject<BillingCalculationGuaranteed>();
                    guaranteed.FillByBillCalculation(lineToAllow, true);
                    guaranteeds.Add(guaranteed);
                    continue;
                }

                result = false;
            }

            // The error is recorded once, after the loop, whichever ID failed.
            if (!result)
                AddErrorMessageAboutUnreleasedItems(line, contractId);

            return result;
        }

        /// <summary>
        /// Resets the four collections that the calculation fills. ReportRanges is rebuilt by the
        /// range step, and the two guaranteed lists by CalcDocTotalWithGuaranteeds.
        /// </summary>
        private void CleanReportsAndGuaranteeds(BillingCalculation line)
        {
            line.Reports.Clear();
            line.Guarannteeds.Clear();
            line.GuarannteedsOwner.Clear();
            line.ReportRanges.Clear();
        }

        /// <summary>
        /// Runs the range step to get DocTotalTemp, then lets the guaranteed entries consume it.
        /// Ordering by GuaranteedSeq decides which entries are covered first when the total runs
        /// short.
        /// </summary>
        private void AddBillCalcGuaranteeds(BillingCalculation line, List<BillingCalculationGuaranteed> guaranteeds)
        {
            var guaranteedsOrdered = guaranteeds.OrderBy(c => c.GuaranteedSeq).ToList();

            // SaleReportTotal must be set before the range step, because the quantity calculation
            // multiplies it.
            line.SaleReportTotal = Math.Round(line.Reports.Sum(c => c.DocValue), 2);

            #region Processo que calcula o SaleReport Total com sumário das faixas

            CalcDocTotalByValueSourceAndRangeType(line);

            #endregion

            // A notification raised by the range step stops the calculation here, with DocTotal at
            // zero and no guaranteed entries recorded. Callers cleared the context earlier, so
            // older messages do not trigger this.
            if (HasCtxNotifications)
            {
                line.DocTotal = 0;
                return;
            }

            // The returned value is what remains after every guaranteed entry took its share, and
            // that remainder becomes DocTotal.
            var docTotalTemp = CalcDocTotalWithGuaranteeds(line, guaranteedsOrdered);
            // Both totals sum the MeasurementValue set by AddGuaranteed and AddGuaranteedOwner,
            // rounded to 2 places.
            line.GuaranteedTotal = Math.Round(line.Guarannteeds.Sum(c => c.MeasurementValue), 2);
            line.GuaranteedOwnerTotal = Math.Round(line.GuarannteedsOwner.Sum(c => c.MeasurementValue), 2);
            line.DocTotal = Math.Round(docTotalTemp, 2);
            line.Expression = line.GetExpressionTextSaleReport();

            #region Processo que valida se o contrato possui proprietário quando há garantido para proprietário

            // Runs after DocTotal is assigned, so a failed owner check flags the line but leaves
            // the computed totals in place.
            ValidOwnerInContract(line);

            #endregion
        }

        /// <summary>
        /// Same steps without guaranteed entries: DocTotal is the rounded DocTotalTemp from the
        /// range step, and the guaranteed totals sum empty collections to zero.
        /// </summary>
        private void AddBillCalcGuaranteeds(BillingCalculation line)
        {
            line.SaleReportTotal = Math.Round(line.Reports.Sum(c => c.DocValue), 2);

            #region Processo que calcula o SaleReport Total com sumário das faixas

            CalcDocTotalByValueSourceAndRangeType(line);

            #endregion

            if (HasCtxNotifications)
            {
                line.DocTotal = 0;
                return;
            }

            var docTotalTemp = line.DocTotalTemp;
            line.GuaranteedTotal = Math.Round(line.Guarannteeds.Sum(c => c.MeasurementValue), 2);
            line.GuaranteedOwnerTotal = Math.Round(line.GuarannteedsOwner.Sum(c => c.MeasurementValue), 2);
            line.DocTotal = Math.Round(docTotalTemp, 2);
            line.Expression = line.GetExpressionTextSaleReport();

            #region Processo que valida se o contrato possui proprietário quando há garantido para proprietário

            ValidOwnerInContract(line);

            #endregion
        }

        /// <summary>
        /// Consumes the available total in GuaranteedSeq order. Take DocTotalTemp 150 and entries
        /// A, B and C with MeasurementBaseTotal 100, 80 and 40, all charging negative balance. A
        /// takes 100, leaving 50. B takes the 50 and the owner gets the 30 shortfall. With nothing
        /// left, C goes to the owner with 40, and the returned remainder is 0.
        /// </summary>
        private decimal CalcDocTotalWithGuaranteeds(BillingCalculation line, List<BillingCalculationGuaranteed> guaranteedsOrdered)
        {
            // Starts from the range-step result; the line's own DocTotalTemp is not changed here.
            var docTotalTemp = line.DocTotalTemp;

            foreach (var guaranteed in guaranteedsOrdered)
            {
                // Once the remainder is zero or negative, the entry is not added to Guarannteeds.
                // Its whole base goes to the owner, and only when ChargeNegativeBalance is set.
                if (docTotalTemp > 0)
                {
                    decimal measurementValue;

                    // Strictly less: a remainder equal to the base takes the else branch, covers
                    // the base in full and leaves zero.
                    if (docTotalTemp < guaranteed.MeasurementBaseTotal)
                    {
                        // The part of the base the remainder cannot cover; B in the example gets
                        // 80 - 50 = 30.
                        var negativeValue = guaranteed.MeasurementBaseTotal - docTotalTemp;
                        measurementValue = docTotalTemp;

                        if (guaranteed.ChargeNegativeBalance)
                        {
                            // This compares the original DocTotalTemp, not the running remainder.
                            // With the numbers above (150 > 80), B is recorded with the remaining
                            // 50 and the owner with the shortfall 30. Both branches record the
                            // amounts the same way.
                            if (line.DocTotalTemp > guaranteed.MeasurementBaseTotal)
                            {
                                AddGuaranteed(line, guaranteed, measurementValue);
                                AddGuaranteedOwner(line, guaranteed, negativeValue);
                            }
                            else
                            {
                                AddGuaranteed(line, guaranteed, measurementValue);
                                AddGuaranteedOwner(line, guaranteed, negativeValue);
                            }
                        }
                        else
                        {
                            // ChargeNegativeBalance is false on this path, so AddGuaranteedOwner
                            // returns without adding anything and only the partial amount is
                            // recorded.
                            AddGuaranteed(line, guaranteed, measurementValue);
                            AddGuaranteedOwner(line, guaranteed, negativeValue);
                        }
                    }
                    else
                    {
                        measurementValue = guaranteed.MeasurementBaseTotal;
                        AddGuaranteed(line, guaranteed, measurementValue);
                    }

                    // Subtracting at most the remainder keeps it from going below zero, so a
                    // positive start ends at zero or above.
                    docTotalTemp -= measurementValue;
                }
                else AddGuaranteedOwner(line, guaranteed, guaranteed.MeasurementBaseTotal);
            }

            // A negative starting total never enters the subtraction and comes back unchanged.
            return docTotalTemp;
        }

        /// <summary>
        /// Sets MeasurementValue on the passed object and adds that same instance, so the entries
        /// in the caller's guaranteeds list are changed in place.
        /// </summary>
        private void AddGuaranteed(BillingCalculation line, BillingCalculationGuaranteed guaranteed, decimal measurementValue)
        {
            guaranteed.MeasurementValue = measurementValue;
            line.Guarannteeds.Add(guaranteed);
        }

        private void AddGuaranteedOwner(BillingCalculation line, BillingCalculationGuaranteed guaranteed, decimal measurementValue)
        {
            // Entries that do not charge negative balance never get an owner record, whatever
            // amount is passed.
            if (!guaranteed.ChargeNegativeBalance) return;

            // The owner record is a new BillingCalculationGuaranteedOwner built from the entry,
            // and its MeasurementValue is set on that new object.
            var guaranteedOwner = new BillingCalculationGuaranteedOwner(guaranteed);
            guaranteedOwner.MeasurementValue = measurementValue;
            line.GuarannteedsOwner.Add(guaranteedOwner);
        }

        // Valida se saldo é negativo. Então atribui o valor total
        private decimal GetMeasurementValue(decimal baseValue, decimal docTotal)
        {
            // Returns the smaller of the two values, and baseValue on a tie. baseValue 80 with
            // docTotal 50 gives 50, and 80 with 120 gives 80.
            var measureValue = docTotal - baseValue;
            return measureValue < 0 ? docTotal : baseValue;
        }

        /// <summary>
        /// For RMV calculation types None and Direct, the stored quantity is divided by 100, so it
        /// acts as a percentage of the sale-report total; other types use it as a plain multiplier.
        /// </summary>
        private decimal GetQuantityValue(BillingCalculation line)
        {
            return (line.IsRmvCalculationTypeNone() || line.IsRmvCalculationTypeDirect())
                ? line.Quantity / 100
                : line.Quantity;
        }

        #region Processos para cálculo de faixas

        /// <summary>
        /// Sets DocTotalTemp from the configured value source and range type. A fixed value source
        /// takes SaleReportValueBase and skips the ranges. Otherwise each of the three range
        /// methods returns at once unless its range type matches. The HighestValue source then
        /// keeps the larger of SaleReportValueBase and the computed total.
        /// </summary>
        private void CalcDocTotalByValueSourceAndRangeType(BillingCalculation line)
        {
            // Reset on each call so a flag from an earlier call does not survive on the
            // fixed-value path, which returns before the comparison.
            line.SaleRepValueBaseIsGreater = false;
            if (line.IsSaleRepValueSourceFixedValue())
            {
                line.DocTotalTemp = line.SaleReportValueBase;
                return;
            }

            CalcDocTotalByQuantityValue(line);
            CalcDocTotalWithEachValueRange(line);
            CalcDocTotalWithOneValueRange(line);

            // Percentage and none sources keep the computed range total as it is.
            if (line.IsSaleRepValueSourcePercAboutSaleReport() || line.IsSaleRepValueSourceNone()) return;

            // Any other source that is not HighestValue also keeps the computed total.
            if (!line.IsSaleRepValueSourceHighestValue()) return;

            // The computed total is saved before it may be replaced. With computed 120 and
            // SaleReportValueBase 200, the flag is true and DocTotalTemp becomes 200; on a tie the
            // flag is false and the computed value stays.
            line.SaleRepValueAfterCalc = line.DocTotalTemp;
            line.SaleRepValueBaseIsGreater = line.SaleReportValueBase > line.DocTotalTemp;
            line.DocTotalTemp = line.SaleRepValueBaseIsGreater ? line.SaleReportValueBase : line.DocTotalTemp;
        }

        /// <summary>
        /// Range type None: SaleReportTotal times the quantity factor. With a total of 10,000 and a
        /// factor of 0.05, DocTotalTemp is 500.
        /// </summary>
        private void CalcDocTotalByQuantityValue(BillingCalculation line)
        {
            if (!line.IsSaleRepRangeTypeNone()) return;
            line.DocTotalTemp = line.SaleReportTotal * GetQuantityValue(line);
        }

        /// <summary>
        /// Tiered calculation: the line's ranges for the reference period are grouped by revenue
        /// type, and each group is applied to the total of the reports with that revenue type.
        /// DocTotalTemp is the sum of the tier totals across all groups.
        /// </summary>
        private void CalcDocTotalWithEachValueRange(BillingCalculation line)
        {
            if (!line.IsSaleRepRangeTypeEachValueRange()) return;

            // Ranges come from the service for this contract line and period; reports whose
            // revenue type has no ranges are never summed.
            var ranges = _cntLineSaleRepRangeServ.GetSaleRepRangeByCntLineId(line.ContractLineId, line.ReferenceDateInitial, line.ReferenceDateFinal);
            var reportRanges = new List<BillingCalculationSaleReportRange>();
            var salesReportGroupedByRevenueType = ranges.GroupBy(c => c.RevenueTypeId);

            ValidRevenueType(line, ranges);

            foreach (var rangeGrouped in salesReportGroupedByRevenueType)
            {
                var orderedByEffectiveDate = rangeGrouped.OrderBy(c => c.EffectiveDateInitial);
                var revenueTypeId = orderedByEffectiveDate.FirstOrDefault().RevenueTypeId;
                // Report totals are summed per revenue type and rounded to 2 places before the
                // tiers are applied.
                var salesReportTotal = Math.Round(line.Reports
                    .Where(c => c.RevenueTypeId.Equals(revenueTypeId))
                    .Sum(c => c.DocValue), 2);

                // The group is passed as the service returned it, so tiers are walked in that
                // order rather than by effective date.
                reportRanges.AddRange(CreateSaleRepRanges(rangeGrouped, salesReportTotal, line));
            }

            line.ReportRanges.AddRange(reportRanges);
            // Sums the Total of every tier of every revenue type; with no ranges the sum is 0.
            line.DocTotalTemp = line.ReportRanges.Sum(c => c.Total);
        }

        /// <summary>
        /// Single-range calculation: for each revenue type with a positive report total, the one
        /// range whose InitialValue-to-EndValue span contains the total is applied to the whole
        /// total, instead of splitting it across tiers.
        /// </summary>
        private void CalcDocTotalWithOneValueRange(BillingCalculation line)
        {            
            if (!line.IsSaleRepRangeTypeOneValueRange()) return;

            var ranges = _cntLineSaleRepRangeServ.GetSaleRepRangeByCntLineId(line.ContractLineId, line.ReferenceDateInitial, line.ReferenceDateFinal);
            var reportRanges = new List<BillingCalculationSaleReportRange>();
            var salesReportGroupedByRevenueType = ranges.GroupBy(c => c.RevenueTypeId);

            ValidRevenueType(line, ranges);
            // Flags the line when no range is configured at all, since FirstOrDefault then returns
            // null. The loop below then has nothing to process, and DocTotalTemp ends at 0.
            ValidProcessWithOneValueRange(line, ranges.FirstOrDefault());

            foreach (var rangeGrouped in salesReportGroupedByRevenueType)
            {
                var orderedByEffectiveDate = rangeGrouped.OrderBy(c => c.EffectiveDateInitial);
                var revenueTypeId = orderedByEffectiveDate.FirstOrDefault().RevenueTypeId;
                var salesRepTotal = Math.Round(line.Reports
                    .Where(c => c.RevenueTypeId.Equals(revenueTypeId))
                    .Sum(c => c.DocValue), 2);

                // Both bounds are inclusive, and ranges are tried in effective-date order. With
                // ranges 0 to 5,000 and 5,000.01 to 20,000, a total of 8,000 picks the second
                // range and uses 8,000 as its base.
                var range = orderedByEffectiveDate
                    .FirstOrDefault(c => c.InitialValue <= salesRepTotal && c.EndValue >= salesRepTotal);

                // Non-positive totals are skipped before validation, so a revenue type with no
                // sales raises no error even when no range fits.
                if (salesRepTotal <= 0) continue;

                // A null range adds a notification and is left out of ReportRanges, and that
                // notification later forces DocTotal to zero.
                ValidProcessWithOneValueRange(line, range, salesRepTotal, revenueTypeId);
                if (range != null) reportRanges.Add(CreateSaleRepRange(range, salesRepTotal));                
            }

            line.ReportRanges.AddRange(reportRanges);
            line.DocTotalTemp = line.ReportRanges.Sum(c => c.Total);
        }

        /// <summary>
        /// Splits the total across consecutive tiers, each taking the part between the previous
        /// tier's EndValue and the smaller of its own EndValue and the total. With tiers 0-1,000,
        /// 1,000-5,000 and 5,000-10,000 and a total of 3,000, the first base is 1,000. The second
        /// is 3,000 - 1,000 = 2,000, and the third tier stops the loop because 3,000 - 5,000 is
        /// negative.
        /// </summary>
        private List<BillingCalculationSaleReportRange> CreateSaleRepRanges(IGrouping<int, ContractLineSaleRepRange> rangeGouped, decimal salesRepTotal,
            BillingCalculation line)
        {
            var ranges = new List<BillingCalculationSaleReportRange>();
            decimal rangeStart;
            // rangeStart tracks the EndValue of the last tier used, not each tier's InitialValue,
            // so any gap between tiers is counted in the next tier's base.
            rangeStart = 0;
            // A zero or negative total returns an empty list before the range validation below
            // runs.
            if (salesRepTotal <= 0) return ranges;
            foreach (var rangeSaleRep in rangeGouped)
            {
                // Stops once the last used EndValue is above the total, since no further tier can
                // take anything.
                if (salesRepTotal - rangeStart < 0) break;

                // Tiers starting above the total are skipped without moving rangeStart.
                if (!HasValueRangeToValueBase(rangeSaleRep, salesRepTotal))
                {
                    continue;
                }

                if (rangeSaleRep.EndValue <= salesRepTotal)
                {
                    var value = rangeSaleRep.EndValue - rangeStart;
                    var saleRepRange = CreateSaleRepRange(rangeSaleRep, value);
                    ranges.Add(saleRepRange);
                }
                else
                {
                    var value = salesRepTotal - rangeStart;
                    var saleRepRange = CreateSaleRepRange(rangeSaleRep, value);
                    ranges.Add(saleRepRange);
                }

                // Advances to this tier's EndValue; after a partial tier this exceeds the total,
                // and the next iteration breaks.
                rangeStart = rangeSaleRep.EndValue;
            }

            ValidProcessWithEachValueRange(ranges, line, salesRepTotal);
            return ranges;
        }

        /// <summary>
        /// Copies the range's bounds, revenue type, dates and percent, and sets BaseValue to the
        /// portion falling in this range. SetTotal derives Total, which the range steps sum into
        /// DocTotalTemp.
        /// </summary>
        private BillingCalculationSaleReportRange CreateSaleRepRange(
            ContractLineSaleRepRange range, decimal baseValue)
        {
            var saleReportRange = new BillingCalculationSaleReportRange();
            saleReportRange.InitialValue = range.InitialValue;
            saleReportRange.EndValue = range.EndValue;
            saleReportRange.RevenueTypeId = range.RevenueTypeId;
            saleReportRange.EffectiveDateInitial = range.EffectiveDateInitial;
            saleReportRange.EffectiveDateFinal = range.EffectiveDateFinal;
            saleReportRange.BaseValue = baseValue;
            saleReportRange.Percent = range.Percent;
            saleReportRange.SetTotal();

            return saleReportRange;
        }

        #endregion

        #region Query que busca a junção entre linha de contrato, linhas de mediçãp e mediçao

        // Utilizado .Any() nos IN dos relacionamentos entre as tabelas.
        // Encontrado o erro: [An expression of non-boolean type specified in a context where a condition is expected, near ')'.]
        // Solução disponibilizada - Desfazer .Any() e utilizar todas as linhas >> Resolvido!
        private List<BillingCalculationContractLineId> GetContractLineGuaranteedIds(int contractId)
        {
            // Builds an outer query over the subquery aliased CNT_LINE. It returns contract line
            // ID columns for rows whose BALANCE is not zero and whose billing type is Calculation.
            // BALANCE is a computed alias inside the subquery, so the filter has to sit in the
            // outer query, where the alias is a real column.
            var cntLineId = DBContractOne.CreateObject<BillingCalculationContractLineId>();
            var cntLine = DBContractOne.CreateObject<ContractLine>();
            var query = new TableQuery();
            var subQuery = GetContractLineGuaranteedSubQuery(contractId);

            query.InternalQuery.Add(subQuery);
            query.Fields.AddRange(cntLineId.Collumns);
            query.Alias = "CNT_LINE";
            // The field is built by name with no table, so it refers to the subquery's BALANCE
            // column.
            query.Where.Add(new QueryParam(new TableAdapterField(BALANCE, null, DbType.Decimal), eCondition.Different, decimal.Zero));
            query.Where.Add(new QueryParam(cntLine.Collumns[ContractLineAbstract.FieldsName.BillingType], BillingTypeEnum.Calculation)
            { Relationship = eRelationship.And });
            return cntLineId.FillCollection<BillingCalculationContractLineId>(query);
        }

        /// <summary>
        /// Inner query T0: the guaranteed lines of one contract, selecting ID, billing type, item,
        /// line balance and the computed BALANCE, restricted by disagreement status.
        /// </summary>
        private TableQuery GetContractLineGuaranteedSubQuery(int contractId)
        {
            var cntLine = DBContractOne.CreateObject<ContractLine>();
            var query = new TableQuery(cntLine, false, "T0");

            // The alias is set on this ContractLine object's column before it is added, so the
            // balance is selected under the name DocTotal.
            cntLine.Collumns[ContractLineAbstract.FieldsName.LineTotalBalance].Alias = "DocTotal";
            query.Fields.Add(cntLine.Collumns[ContractLineAbstract.FieldsName.Id]);
            query.Fields.Add(cntLine.Collumns[ContractLineAbstract.FieldsName.BillingType]);
            query.Fields.Add(cntLine.Collumns[ContractLineAbstract.FieldsName.ItemCode]);
            query.Fields.Add(cntLine.Collumns[ContractLineAbstract.FieldsName.ItemName]);
            query.Fields.Add(cntLine.Collumns[ContractLineAbstract.FieldsName.LineTotalBalance]);
            // Passing the query alias lets the balance expression refer to this row's line balance
            // through T0.
            query.Fields.Add(GetFieldBalance(query.Alias));
            query.Where.Add(new QueryParam(cntLine.Collumns[ContractLineAbstract.FieldsName.ContractId], contractId));
            query.Where.Add(new QueryParam(cntLine.Collumns[ContractLineAbstract.FieldsName.Guaranteed], true));
            query.Wheres.Add(new WhereCollection
            {
                new QueryParam(cntLine.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.None),
                new QueryParam(cntLine.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.Parcial)
                { Relationship = eRelationship.And },
                new QueryParam(cntLine.Collumns[ContractLineAbstract.FieldsName.DisagreedStatusId], eCondition.In)
                { Relationship = eRelationship.And }
            });
            return query;
        }

        /// <summary>
        /// Builds a computed decimal column named BALANCE. It is a scalar subquery that adds the
        /// sum of one settings column over the settings table to the current row's line balance,
        /// with each side defaulting to 0 when null. A settings sum of 0.01 and a line balance of
        /// 100 give 100.01.
        /// </summary>
        private TableAdapterField GetFieldBalance(string tableAlias)
        {
            // Obs: Função ISNULL altera para IFNULL no SqlFormat.FunctionFormat() caso seja HANA
            var sql = $"(SELECT ISNULL(SUM([{Setting.FieldsName.ValueToConsiderLowOfDecimalBalance}]), 0) " +
                $"+ ISNULL([{tableAlias}].[{ContractLineAbstract.FieldsName.LineTotalBalance}], 0) " +
                $"FROM [{Setting.Definition.TableName}])";

            sql = SqlFormat.FunctionFormat(SqlFormat.FormatQuery(sql), "ISNULL", "IFNULL");
#pragma warning disable CS0618 // Type or member is obsolete
            // Marking the field as an expression makes Value its SQL text, selected under the
            // formatted BALANCE name.
            return new TableAdapterField(SqlFormat.FormatQuery(BALANCE), null, DbType.Decimal)
            {
                FieldType = eFieldType.Expression,
                Value = sql
            };
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>
        /// Loads candidate guaranteed entries for a contract: its guaranteed contract lines,
        /// left-joined to their measurement lines and measurements. Rows are filtered by guaranteed
        /// status, measurement status, partner source and guaranteed type, and filled straight into
        /// BillingCalculationGuaranteed objects.
        /// </summary>
        public List<BillingCalculationGuaranteed> GetBillCalcGuaranteeds(GuaranteedFilters filters)
        {
            var guaranteed = DBContractOne.CreateObject<BillingCalculationGuaranteed>();
            var contractLine = DBContractOne.CreateObject<ContractLine>();
            var measurementLine = DBContractOne.CreateObject<MeasurementLine>();
            var measurement = DBContractOne.CreateObject<Measurement>();

            var query = new TableQuery(contractLine, false, "T0");
            var measurementLineQuery = new TableQuery(measurementLine, false, "T1");
            var measurementQuery = new TableQuery(measurement, false, "T2");

            // Aliases are set on the column objects before they are added, so the selected names
            // match BillingCalculationGuaranteed fields and FillCollection can map them.
            contractLine.Collumns[ContractLineAbstract.FieldsName.Id].Alias = BillingCalculationGuaranteed.FieldsName.ContractLineId;
            measurementLine.Collumns[MeasurementLine.FieldsName.Id].Alias = BillingCalculationGuaranteed.FieldsName.MeasurementLineId;
            measurementLine.Collumns[MeasurementLine.FieldsName.Discount].Alias = BillingCalculationGuaranteed.FieldsName.MeasurementDiscount;
            measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementValue].Alias = BillingCalculationGuaranteed.FieldsName.MeasurementBaseValue;
            query.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.Id]);
            query.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.GuaranteedSeq]);
            query.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.Guaranteed]);
            query.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.ChargeNegativeBalance]);
            query.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.ItemCode]);
            query.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.ItemName]);
            query.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.BillingType]);
            query.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.CalculationTypeId]);
            query.Fields.Add(contractLine.Collumns[ContractLineAbstract.FieldsName.GuaranteedMinimumType]);
            query.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.Id]);
            query.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.Discount]);
            query.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementValue]);
            query.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.GuaranteedStatusId]);
            query.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.GuaranteedMinimumStatus]);
            // Selected as constant zero expressions, so MeasurementValue and MeasurementBaseTotal
            // arrive as zero from this query; AddGuaranteed sets MeasurementValue later.
            query.Fields.Add(new TableAdapterField(guaranteed.Collumns[BillingCalculationGuaranteed.FieldsName.MeasurementValue])
            {
                FieldType = eFieldType.Expression,
                Value = decimal.Zero
            });
            query.Fields.Add(new TableAdapterField(guaranteed.Collumns[BillingCalculationGuaranteed.FieldsName.MeasurementBaseTotal])
            {
                FieldType = eFieldType.Expression,
                Value = decimal.Zero
            });
            query.Fields.Add(new TableAdapterField(guaranteed.Collumns[BillingCalculationGuaranteed.FieldsName.FromMeasurementGrouped])
            {
                FieldType = eFieldType.Expression,
                Value = decimal.Zero
            });
            query.Fields.Add(new TableAdapterField(guaranteed.Collumns[BillingCalculationGuaranteed.FieldsName.ContractLineId])
            {
                FieldType = eFieldType.Expression,
                Value = decimal.Zero
            });
            // Contract lines T0 join measurement lines T1 by contract line ID, and T1 joins
            // measurements T2 by measurement ID, both as left joins.
            query.Joins.Add(new Join(measurementLineQuery, new WhereCollection(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.Id])
            { Value1Column = new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.ContractLineId]) })) { RelationShip = eJoinRelationShip.LeftJoin });
            query.Joins.Add(new Join(measurementQuery, new WhereCollection(new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementId])
            { Value1Column = new QueryParam(measurement.Collumns[Measurement.FieldsName.Id]) })) { RelationShip = eJoinRelationShip.LeftJoin });
            // Only the guaranteed lines of filters.ContractId are read; no date from
            // GuaranteedFilters is applied here.
            query.Where.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.ContractId], filters.ContractId));
            query.Where.Add(new QueryParam(contractLine.Collumns[ContractLineAbstract.FieldsName.Guaranteed], true));            
            query.Wheres.Add(new WhereCollection
            {
                new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.GuaranteedStatusId], GuaranteedStatusEnum.None),
                new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.GuaranteedStatusId], eCondition.In)
                { Relationship = eRelationship.And }
            });
            query.Wheres.Add(new WhereCollection
            {
                new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.BillingAllowed),
                new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], MeasurementStatusEnum.PaymentProvisioned)
                { Relationship = eRelationship.And },
                new QueryParam(measurement.Collumns[Measurement.FieldsName.StatusId], eCondition.In)
                { Relationship = eRelationship.And }
            });
            query.Wheres.Add(new WhereCollection
            {
                new QueryParam(measurement.Collumns[Measurement.FieldsName.PartnerSource], PartnerSourceEnum.None),
                new QueryParam(measurement.Collumns[Measurement.FieldsName.PartnerSource], PartnerSourceEnum.Customer)
                { Relationship = eRelationship.And },
                new QueryParam(measurement.Collumns[Measurement.FieldsName.PartnerSource], eCondition.In)
                { Relationship = eRelationship.And }
            });
            query.Wheres.Add(new WhereCollection
            {
                new QueryParam(measurement.Collumns[Measurement.FieldsName.GuaranteedType], GuaranteedTypeEnum.None),
                new QueryParam(measurement.Collumns[Measurement.FieldsName.GuaranteedType], GuaranteedTypeEnum.Customer)
                { Relationship = eRelationship.And },
                new QueryParam(measurement.Collumns[Measurement.FieldsName.GuaranteedType], eCondition.In)
                { Relationship = eRelationship.And }
            });
            // The fill runs through the ContractLine object but produces
            // BillingCalculationGuaranteed instances.
            return contractLine.FillCollection<BillingCalculationGuaranteed>(query);
        }

        #endregion

        #region Query que busca a linha de contrato e se item requer medição (BillInstallmentStructureQuery)

        /// <summary>
        /// Checks ContractId against decimal.Zero and DateType for null or empty, throwing a
        /// localized Exception on either. It then lets BillInstallmentStructureQuery build the
        /// query for the copied filters and fills contract line IDs from it.
        /// </summary>
        private List<BillingCalculationContractLineId> GetContractLineGuaranteedIdsByInstallment(
            GuaranteedFilters guaranteedFilters)
        {
            if (decimal.Zero.Equals(guaranteedFilters.ContractId))
                throw new Exception(LanguageExtension.i18n("Código do contrato não informado"));

            if (string.IsNullOrEmpty(guaranteedFilters.DateType))
                throw new Exception(LanguageExtension.i18n("Tipo de data não informado"));

            var filters = GetBillingFilters(guaranteedFilters);
            // Overwrites the shared field; the measurement lookup replaces it again right after,
            // inside IsValidGuaranteeds.
            _guaranteedQuery = new BillInstallmentStructureQuery();
            var query = _guaranteedQuery.GetBillCalculationViewModelQuery(filters, true);

            var cntLineId = DBContractOne.CreateObject<BillingCalculationContractLineId>();
            return cntLineId.FillCollection<BillingCalculationContractLineId>(query);
        }

        #endregion

        #region Query que busca a linha de contrato e se linha possui medição (BillMeasurementStructureQuery)

        /// <summary>
        /// Extends the BillMeasurementStructureQuery query with joins to measurement lines
        /// (MSR_LINE) and contract lines (CNT_LINE), keeping only rows whose contract line is
        /// guaranteed. It then fills contract line IDs from the result; DateType is not checked
        /// here.
        /// </summary>
        private List<BillingCalculationContractLineId> GetContractLineGuaranteedIdsByMeasurement(
            GuaranteedFilters guaranteedFilters)
        {
            if (decimal.Zero.Equals(guaranteedFilters.ContractId))
                throw new Exception(LanguageExtension.i18n("Código do contrato não informado"));
            
            var filters = GetBillingFilters(guaranteedFilters);
            _guaranteedQuery = new BillMeasurementStructureQuery();
            var measurementLine = DBContractOne.CreateObject<MeasurementLine>();
            var contrantLine = DBContractOne.CreateObject<ContractLine>();
            var query = _guaranteedQuery.GetBillCalculationViewModelQuery(filters, true);
            var measurementLineQuery = new TableQuery(measurementLine, false, "MSR_LINE");
            var contractLineQuery = new TableQuery(contrantLine, false, "CNT_LINE");

            query.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementId]);
            query.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.ContractLineId]);
            query.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.ItemCode]);
            query.Fields.Add(measurementLine.Collumns[MeasurementLine.FieldsName.ItemName]);
            // The join names the structure query's root table by its alias T0 and matches its Id
            // to the measurement line's MeasurementId.
            query.Joins.Add(new Join(measurementLineQuery,
                new WhereCollection(new QueryParam(new TableAdapterField(Measurement.FieldsName.Id, null, DbType.Int32))
                { AliasTableName = "T0", Value1Column = new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.MeasurementId]) })));
            query.Joins.Add(new Join(contractLineQuery,
                new WhereCollection(new QueryParam(measurementLine.Collumns[MeasurementLine.FieldsName.ContractLineId])
                { Value1Column = new QueryParam(contrantLine.Collumns[ContractLineAbstract.FieldsName.Id]) })));            
            query.Where.Add(new QueryParam(contrantLine.Collumns[ContractLineAbstract.FieldsName.Guaranteed], true));

            var cntLineId = DBContractOne.CreateObject<BillingCalculationContractLineId>();
            return cntLineId.FillCollection<BillingCalculationContractLineId>(query);
        }

        #endregion

        #region Query que busca o item e se item requer garantido (BillContractLineQuery)
        /// <summary>
        /// Reads calculation view models through BillContractLineQuery and copies five fields of
        /// each into a BillingCalculationContractLineId. The result is built in memory, not filled
        /// from a query.
        /// </summary>
        private List<BillingCalculationContractLineId> GetContractLineGuaranteedIdsByCalculation(
            GuaranteedFilters guaranteedFilters)
        {
            if (decimal.Zero.Equals(guaranteedFilters.ContractId))
                throw new Exception(LanguageExtension.i18n("Código do contrato não informado"));

            var result = new List<BillingCalculationContractLineId>();
            IBillCalcStructureQuery guaranteedQuery = new BillContractLineQuery();
            var filters = GetBillingFilters(guaranteedFilters);
            var lines = guaranteedQuery.GetBillCalculationViewModel(filters, null, true);

            foreach (var line in lines)
                result.Add(new BillingCalculationContractLineId()
                {
                    DocId = line.DocId,
                    ContractLineId = line.ContractLineId,
                    ItemCode = line.ItemCode,
                    ItemName = line.ItemName,
                    DocTotal = line.DocTotal
                });

            return result;
        }
        #endregion

        /// <summary>
        /// Copies only contract, start date, end date and date type; every other BillingFilters
        /// property keeps its default.
        /// </summary>
        private BillingFilters GetBillingFilters(GuaranteedFilters guaranteedFilters)
        {
            var filters = new BillingFilters();
            filters.ContractId = guaranteedFilters.ContractId;
            filters.StartDate = guaranteedFilters.StartDate;
            filters.EndDate = guaranteedFilters.EndDate;
            filters.DateType = guaranteedFilters.DateType;
            return filters;
        }

        /// <summary>
        /// Keeps fields matching the Id, ItemCode, ItemName or DocTotal columns of a
        /// BillingCalculation object and removes the rest from the query.
        /// </summary>
        private void RemoveDesnecessaryFields(TableQuery query)
        {
            var line = DBContractOne.CreateObject<BillingCalculation>();
            var fieldsToRemove = new List<TableAdapterField>();
            foreach (var field in query.Fields)
            {
                if (field.Name.Equals(line.Collumns["Id"]) ||
                    field.Name.Equals(line.Collumns[BillingCalculation.FieldsName.ItemCode]) ||
                    field.Name.Equals(line.Collumns[BillingCalculation.FieldsName.ItemName]) ||
                    field.Name.Equals(line.Collumns[BillingCalculation.FieldsName.DocTotal])) continue;
                fieldsToRemove.Add(field);
            }

            // Removal happens after the first loop finishes, since removing from query.Fields
            // while the foreach enumerates it would invalidate the enumerator.
            foreach (var field in fieldsToRemove)
                query.Fields.Remove(field);
        }

        /// <summary>
        /// Loads the contract and, when its ProductOwnerCode is empty, adds a Guaranteed_
        /// notification and marks the line invalid with the message. The key matches the
        /// unreleased-items error, so both failures of one contract share it.
        /// </summary>
        private void ValidOwnerInContract(BillingCalculation line)
        {
            if (decimal.Zero.Equals(line.GuarannteedsOwner.Count)) return;

            var contract = _cntQuery.GetContractById(line.ContractId);
            if (!string.IsNullOrEmpty(contract.ProductOwnerCode)) return;

            var message = LanguageExtension.i18n($"Proprietário não informado no contrato Nº [{{0}}]. Processo: Garantido para proprietário (garantido negativo)", line.ContractId);
            AddNotification($"Guaranteed_{line.ContractId}", message);

            line.IsNotValid = true;
            line.ErrorMessage = message;
        }

        /// <summary>
        /// Adds a SaleReport_ notification, flags the line and returns false when
        /// decimal.Zero.Equals matches some range's RevenueTypeId; otherwise it returns true.
        /// </summary>
        private bool ValidRevenueType(BillingCalculation line, List<ContractLineSaleRepRange> ranges)
        {
            if (ranges.Any(c => decimal.Zero.Equals(c.RevenueTypeId)))
            {
                var message = LanguageExtension
                    .i18n("Tipo de receita não informado na definição de intervalo de valores e percentuais " +
                    "referente ao contrato [{0}]", line.ContractId);

                AddNotification($"SaleReport_{line.ContractId}", message);
                line.IsNotValid = true;
                line.ErrorMessage = message;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Inclusive: a range that starts exactly at the total still takes part, with its base
        /// computed from rangeStart.
        /// </summary>
        private bool HasValueRangeToValueBase(ContractLineSaleRepRange range, decimal salesRepTotal)
        {
            return range.InitialValue <= salesRepTotal;
        }

        /// <summary>
        /// Reports the item, contract and total, the total formatted with n2, as a SaleReport_
        /// notification and also stores the message on the line.
        /// </summary>
        private bool ValidProcessWithEachValueRange(List<BillingCalculationSaleReportRange> ranges, BillingCalculation line, decimal salesRepTotal)
        {
            if (decimal.Zero.Equals(ranges.Count))
            {
                var message = LanguageExtension.i18n("Não foi encontrado intervalo(faixa) de valores para o item [{0}]-[{1}] referente ao contrato [{2}].",
                    line.ItemCode, line.ItemName, line.ContractId) +
                    LanguageExtension.i18n("Total de Inf. de Venda: {0}.", $"{salesRepTotal:n2}");

                AddNotification($"SaleReport_{line.ContractId}", message);
                line.IsNotValid = true;
                line.ErrorMessage = message;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Reports a range whose InitialValue lies above the total. The message adds the range
        /// bounds and the revenue type description, which costs a database lookup.
        /// </summary>
        private bool ValidProcessWithEachValueRange(BillingCalculation line, ContractLineSaleRepRange range, decimal salesRepTotal, int revenueTypeId)
        {
            if (range.InitialValue > salesRepTotal)
            {
                var revenueTypeDesc = GetRevenueTypeDesc(revenueTypeId);
                var message = LanguageExtension.i18n("Não foi encontrado intervalo(faixa) de valores para o item [{0}]-[{1}] referente ao contrato [{2}].", 
                    line.ItemCode, line.ItemName, line.ContractId) +
                    LanguageExtension.i18n("Intervalo de valor: [{0}]-[{1}].", $"{range.InitialValue:n2}", $"{range.EndValue:n2}") +
                    LanguageExtension.i18n("Total de Inf. de Venda: {0}.", $"{salesRepTotal:n2}") +
                    LanguageExtension.i18n("Tipo de receita: {0}", revenueTypeDesc);

                AddNotification($"SaleReport_{line.ContractId}", message);
                line.IsNotValid = true;
                line.ErrorMessage = message;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Used per revenue type: a null range yields a message with the total and the revenue type
        /// description, which is looked up only on this failure path.
        /// </summary>
        private bool ValidProcessWithOneValueRange(BillingCalculation line, ContractLineSaleRepRange range, decimal salesRepTotal, int revenueTypeId)
        {
            if (range == null)
            {
                var revenueTypeDesc = GetRevenueTypeDesc(revenueTypeId);
                var message = LanguageExtension.i18n("Não foi encontrado intervalo de valores para o item [{0}]-[{1}] referente ao contrato [{2}].",
                    line.ItemCode, line.ItemName, line.ContractId) +
                    LanguageExtension.i18n("Total de inf. de venda: {0}.", $"{salesRepTotal:n2}") +
                    LanguageExtension.i18n("Tipo de receita: {0}", revenueTypeDesc);

                AddNotification($"SaleReport_{line.ContractId}", message);
                line.IsNotValid = true;
                line.ErrorMessage = message;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks only whether the first configured range is null, so it reports that the line has
        /// no ranges at all.
        /// </summary>
        private bool ValidProcessWithOneValueRange(BillingCalculation line, ContractLineSaleRepRange range)
        {
            if (range == null)
            {
                var message = LanguageExtension
                    .i18n("Não foi encontrado intervalo de valores para o item [{0}]-[{1}] referente ao contrato [{2}].",
                    line.ItemCode, line.ItemName, line.ContractId);

                AddNotification($"SaleReport_{line.ContractId}", message);
                line.IsNotValid = true;
                line.ErrorMessage = message;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Shared by both validation overloads. The notification key includes the contract ID, and
        /// the line gets the same message as its ErrorMessage.
        /// </summary>
        private void AddErrorMessageAboutUnreleasedItems(BillingCalculation line, int contractId)
        {
            var message = LanguageExtension
                .i18n("O contrato Nº {0} possui itens garantidos que não foram liberados/faturados.", contractId);

            AddNotification($"Guaranteed_{contractId}", message);
            line.IsNotValid = true;
            line.ErrorMessage = message;
        }

        /// <summary>
        /// Loads the ProductRevenueType by key, passing a localized label, and returns its
        /// Description for the error messages.
        /// </summary>
        private string GetRevenueTypeDesc(int revenueTypeId)
        {
            var revenueType = DBContractOne
                .GetByKey<ProductRevenueType>(revenueTypeId,
                    LanguageExtension.i18n("tipo de receita"));

            return revenueType.Description;
        }
    }
}
