/*
 * Turns billing calculations into rent measurements and shares them out to beneficiaries, then
 * runs the later steps of that distribution: partial release, order cancellation, provisioning
 * into invoices and invoice cancellation. The release path is AllowProvision, then per contract
 * distribution values and tax ranges, then groups of contracts that share a tax range. Each
 * contract gets one measurement and one rent measurement inside a transaction, and each
 * beneficiary then gets one order in its own transaction. Problems collect as notifications on
 * this instance, and once any exists, later contracts are skipped instead of released. Progress
 * goes out through three events, and the counters and reference dates set at the start of a run
 * are read by the private steps that follow.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Notifications;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.MeasurementLinkeds;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Measurements;
using ContractOne.DI.Provisions.RentMeasurements;
using ContractOne.DI.Provisions.RentMeasurements.Services;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings.TaxModelUsers;
using ContractOne.DI.Undertakings.Products.ProductExpenses.Services;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using Obberel.DI;
using Obberel.Framework;

namespace ContractOne.DI.Provisions.RentDistributions.Services
{
    /// <summary>
    /// Per-run state lives in fields (reference dates, progress counters, installments waiting for
    /// update), and each public process overwrites it.
    /// </summary>
    public class RentDistributionService : NotificationContext, IRentDistributionService
    {
        /// <summary>
        /// The three events carry a percentage: start is always raised with 0 and end with 100 by
        /// the Set* methods at the bottom, while process carries the computed progress.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;
        private IRentMeasurementService _rentMsrServ;
        private IRentDistributionQuery _rentDistQuery;
        private IRentMeasurementOrderService _rentMsrOrderServ;
        private IRentMeasurementInvoiceService _rentMsrInvoiceServ;
        private IMeasurementLinkedService _msrLinkedServ;
        private IRentMeasurementTaxValueRangeService _rentMsrTaxValueRangeServ;
        private IRentDistributionTaxValueRangeService _rentDistTaxValueRangeServ;
        private IPercentageCalculator _percCalculator;
        private ITableAdapterHelper _tableAdapterHelper;
        private IProductExpenseService _prodExpenseServ;
        private IProductSaleReportService _prodSaleReportServ;
        private IPurchaseTaxModelUserService _purchaseTaxModelUserServ;
        private IRentDistributionCalcService _rentDistCalcServ;
        private IBillingCalculationQuery _billCalcQuery;
        private readonly IBillCalcExpressionService _billCalcExpressionServ;
        private DimensionService _dimensionService;
        private ContractQuery _cntQuery;
        /// <summary>
        /// Reference period copied from the filters by StartProcessToAllow and stamped on every
        /// measurement header by SetReferenceDates; it has to be set before any measurement is
        /// built.
        /// </summary>
        private DateTime _initialRefDate;
        private DateTime _finalRefDate;
        /// <summary>
        /// Installment lines found while building one measurement, each paired with its billing
        /// calculation; cleared at the start of every AllowCalculationProvision and consumed only
        /// after that measurement has been added.
        /// </summary>
        private List<KeyValuePair<BillingCalculation, Installment>> BillCalcsToClose { get; set; }
        /// <summary>
        /// Progress counters shared by the release steps: DocsQtd is the number of distributions in
        /// the run and CurrentIndex how many have been released or skipped so far, both passed to
        /// the percentage calculator.
        /// </summary>
        private int CurrentIndex;
        private int DocsQtd;

        #region Constructors
        /// <summary>
        /// Services arrive by injection, while the dimension service and the contract query are
        /// created here and live as long as the instance; the dimension service is handed to every
        /// order save.
        /// </summary>
        public RentDistributionService(IRentMeasurementService rentMsrServ,
                                        IRentDistributionQuery rentDistQuery,
                                        IRentMeasurementOrderService rentMsrOrderServ,
                                        IRentMeasurementInvoiceService rentMsrInvoiceServ,
                                        IMeasurementLinkedService msrLinkedServ,
                                        IRentMeasurementTaxValueRangeService rentMsrTaxValueRangeServ,
                                        IRentDistributionTaxValueRangeService rentDistTaxValueRangeServ,
                                        IPurchaseTaxModelUserService purchaseTaxModelUserServ,
                                        IRentDistributionCalcService rentDistCalcServ,
                                        IPercentageCalculator percCalculator,
                                        ITableAdapterHelper tableAdapterHelper,
                                        IProductExpenseService prodExpenseServ,
                                        IProductSaleReportService prodSaleReportServ,
                                        IBillingCalculationQuery billCalcQuery,
                                        IBillCalcExpressionService billCalcExpressionServ
                                        )
        {
            _rentMsrServ = rentMsrServ;
            _rentDistQuery = rentDistQuery;
            _rentMsrOrderServ = rentMsrOrderServ;
            _rentMsrInvoiceServ = rentMsrInvoiceServ;
            _msrLinkedServ = msrLinkedServ;
            _rentMsrTaxValueRangeServ = rentMsrTaxValueRangeServ;
            _rentDistTaxValueRangeServ = rentDistTaxValueRangeServ;
            _percCalculator = percCalculator;
            _tableAdapterHelper = tableAdapterHelper;
            _prodExpenseServ = prodExpenseServ;
            _prodSaleReportServ = prodSaleReportServ;
            _billCalcQuery = billCalcQuery;
            _purchaseTaxModelUserServ = purchaseTaxModelUserServ;
            _rentDistCalcServ = rentDistCalcServ;
            _dimensionService = new DimensionService();
            _cntQuery = new ContractQuery();
            BillCalcsToClose = [];
            _billCalcExpressionServ = billCalcExpressionServ;
        }
        #endregion

        #region Notifications
        /// <summary>
        /// These expose the notifications collected on this instance, which are the only report the
        /// caller gets of contracts or documents that were skipped.
        /// </summary>
        public IReadOnlyCollection<Notification> NotificationsCtx { get => Notifications; }
        public bool HasCtxNotifications { get => HasNotifications; }
        public void ClearAllNotifications() => ClearNotifications();
        /// <summary>
        /// Starts a release run by copying the reference period that every measurement header needs
        /// and dropping notifications left from an earlier call; a leftover notification would
        /// otherwise block every contract in the new run.
        /// </summary>
        private void StartProcessToAllow(GuaranteedFilters filters)
        {
            _initialRefDate = filters.StartDate;
            _finalRefDate = filters.EndDate;
            ClearNotifications();
        } 
        #endregion

        #region Allow Provision For Distribution
        /// <summary>
        /// An input calculation matches a view model only when document, contract, contract line
        /// and billing type all agree, so the same document on another line or billing type is not
        /// picked up.
        /// </summary>
        private bool FoundBillingCalculation(BillingCalculation billCalc, IGrouping<int, BillingCalculation> billCalcGrouped)
        {
            return billCalcGrouped.Any(c => c.DocId.Equals(billCalc.DocId) && c.ContractId.Equals(billCalc.ContractId) && c.ContractLineId.Equals(billCalc.ContractLineId) && c.BillingTypeEnum.Equals(billCalc.BillingTypeEnum));
        }

        /// <summary>
        /// Public entry for the full release: it validates and prices the distributions per
        /// contract, computes their tax ranges, then hands everything to the private overload that
        /// writes the documents. Sub-service notifications are cleared first so messages from an
        /// earlier run are not copied into this one.
        /// </summary>
        public void AllowProvision(List<BillingCalculation> billCalculations, List<RentDistribution> rentDistributions, GuaranteedFilters filters, BillingCalcParams billCalcParams, BillingFilters billingFilters)
        {
            SetOnStartProcessDoc("Validando documentos...");
            StartProcessToAllow(filters);
            _rentDistQuery.ClearAllNotifications();
            _rentDistTaxValueRangeServ.ClearAllNotifications();
            _rentDistCalcServ.ClearAllNotifications();

            string companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            List<BillingCalculation> calcsForAllow = [];
            List<RentDistribution> distsForAllows = [];
            // Each group holds the caller's calculations for one contract, so a group is never
            // empty and firstBillCalc below is never null.
            var billCalcsGrouped = billCalculations.GroupBy(c => c.ContractId);
            DateTime effectiveDate = billCalcParams.GetEffectiveDate();

            var billCalcExpressions = _billCalcExpressionServ.GetBillCalcExpression();

            foreach (var billCalcGrouped in billCalcsGrouped)
            {
                // The base is the sum of GetDocTotalToAllow over the matched view models of this
                // contract only; for example, matches of 1000 and 500 give a base of 1500, which
                // is then shared among the contract's distributions.
                decimal baseValue = 0;
                var firstBillCalc = billCalcGrouped.FirstOrDefault();
                // billingFilters is the caller's object, and its ContractId is overwritten for
                // each contract, so after the loop it holds the last contract's id.
                billingFilters.ContractId = firstBillCalc.ContractId;
                // The query runs again for each contract and returns fresh view models; the
                // matching ones, not the caller's instances, are what get released later.
                var billCalcViewModels = _billCalcQuery.GetBillCalculationViewModel(billingFilters, billCalcExpressions, false);

                foreach (var billCalcViewModel in billCalcViewModels)
                    if (FoundBillingCalculation(billCalcViewModel, billCalcGrouped))
                    {
                        baseValue += billCalcViewModel.GetDocTotalToAllow();
                        calcsForAllow.Add(billCalcViewModel);
                    }

                // Distributions are read and priced for each contract as soon as its base is
                // known, while their tax ranges are computed once below over all contracts
                // together.
                distsForAllows.AddRange(GetRentDistributions(billingFilters, firstBillCalc, baseValue, companyDb));
            }

            // Tax ranges are computed over every contract's distributions at once, using the
            // effective date from billCalcParams, and are grouped later so that contracts sharing
            // a range are written together.
            var rentDistTaxValueRanges = _rentDistTaxValueRangeServ.CalcTaxSumOnAndGetDistTaxValueRanges(companyDb, effectiveDate, distsForAllows);

            AddNotifications(_rentDistTaxValueRangeServ.NotificationsCtx);
            // The validation stage ends here; the release stage raises its own start event.
            SetOnEndProcessDoc("");
            AllowProvision(calcsForAllow, distsForAllows, rentDistTaxValueRanges, filters, billCalcParams);
        }

        /// <summary>
        /// Builds the distribution filter from the billing filters, then narrows it to the contract
        /// and classification provision type of the contract's first calculation, so all of the
        /// contract's calculations are read under that one type.
        /// </summary>
        private List<RentDistribution> GetRentDistributions(BillingFilters billingFilters, BillingCalculation firstBillCalc, decimal baseValue, string companyDb)
        {
            RentDistributionFilter rentMsrFilter = _rentDistQuery.GetRentDistributionFilterByBillingFilters(billingFilters, companyDb);
            rentMsrFilter.ContractId = firstBillCalc.ContractId;
            rentMsrFilter.ClassificationProvisionTypeEnum = firstBillCalc.ClassificationProvisionTypeEnum;
            var rentMsrs = _rentDistQuery.GetRentDistributions(rentMsrFilter);
            AddNotifications(_rentDistQuery.NotificationsCtx);
            // Distribution values are computed from the contract's base, and any notification from
            // the calculation is copied here, which later stops the release of this and every
            // following contract.
            _rentDistCalcServ.CalcDistributionValue(rentMsrs, baseValue);
            AddNotifications(_rentDistCalcServ.NotificationsCtx);
            return rentMsrs;
        }

        /// <summary>
        /// Release stage: document dates are checked and the progress counters reset before
        /// anything is written. If any notification exists from the validation stage, nothing is
        /// released and the end event of this stage is not raised.
        /// </summary>
        private void AllowProvision(List<BillingCalculation> billCalculations, List<RentDistribution> rentDistributions, List<RentDistributionTaxValueRange> rentDistTaxValueRanges, GuaranteedFilters filters, BillingCalcParams billCalcParams)
        {
            SetOnStartProcessDoc("Liberação de documentos...");
            billCalcParams.ValidateCalculationDocDates();
            // DocsQtd counts distributions, not contracts, because progress advances by each
            // contract's number of distributions.
            DocsQtd = rentDistributions.Count;
            CurrentIndex = 0;
            if (HasNotifications) return;
            AllowDistributions(billCalculations, rentDistributions, billCalcParams, rentDistTaxValueRanges);
            SetOnEndProcessDoc("");
        }

        /// <summary>
        /// Releases centralized distributions contract by contract: each contract's measurement and
        /// rent measurement are written in their own transaction, and the beneficiary orders follow
        /// after that transaction has completed.
        /// </summary>
        private void AllowDistributionsCentralizeds(List<BillingCalculation> billCalculations, List<RentDistribution> rentDistributions, BillingCalcParams billCalcParams)
        {
            var rentDistsCentralizeds = rentDistributions.Where(c => c.IsClassificationProvisionTypeCentralized()).ToList();
            var rentDistsGrouped = rentDistsCentralizeds.GroupBy(c => c.ContractId);

            foreach (var rentDistGrouped in rentDistsGrouped)
            {
                int contractId = rentDistGrouped.Key;
                var billCalcs = billCalculations.Where(c => c.ContractId.Equals(contractId));
                var contractTemp = _cntQuery.GetContractById(contractId);

                // An invalid contract still advances progress by its number of distributions, so
                // the percentage keeps moving past it.
                if (IsInvalidToAllow(billCalcs, rentDistGrouped, contractTemp))
                {
                    CurrentIndex += rentDistGrouped.Count();
                    SetOnProcessDoc(_percCalculator.CalcPercentageProcess(CurrentIndex, DocsQtd));
                    continue;
                }

                RentDistributionDocToAllow rentMsr;

                using (TransManager trans = TransManager.GetTrans("default"))
                {
                    rentMsr = AllowCalculationProvision(billCalcs, rentDistGrouped.ToList(), contractTemp);
                    trans.Complete();
                }

                // Orders are created outside the measurement transaction, and each beneficiary's
                // order runs in its own transaction.
                CreateRentMeasurementOrders(rentMsr, billCalcParams);
            }
        }

        /// <summary>
        /// Releases one tax group at a time. The group's tax value ranges and every contract's
        /// measurement share a single transaction, and that transaction is completed only if every
        /// contract in the group passes. Orders are created only after that, so a group that fails
        /// writes no orders.
        /// </summary>
        private void AllowDistributions(List<BillingCalculation> billCalculations, List<RentDistribution> rentDistributions, BillingCalcParams billCalcParams, List<RentDistributionTaxValueRange> rentDistTaxValueRanges)
        {
            var distTaxList = GetDistTaxList(billCalculations, rentDistributions); 

            foreach (var distTax in distTaxList)
            {
                List<RentDistributionDocToAllow> distDocs = [];
                bool invalidToAllow = false;

                using (TransManager trans = TransManager.GetTrans("default"))
                {
                    // Tax ranges are added inside the same transaction as the measurements, so
                    // they are completed together with the group or not at all.
                    _rentMsrTaxValueRangeServ.AddRentmsrTaxValueRange(distTax.Taxes);
                    var rentDistsGrouped = distTax.Dists.GroupBy(c => c.ContractId);

                    foreach (var rentDistGrouped in rentDistsGrouped)
                    {
                        int contractId = rentDistGrouped.Key;
                        var billCalcs = billCalculations.Where(c => c.ContractId.Equals(contractId));
                        var contractTemp = _cntQuery.GetContractById(contractId);
                        // The first invalid contract stops the group; the measurements already
                        // built for earlier contracts of the group stay in a transaction that is
                        // not completed.
                        if (invalidToAllow = IsInvalidToAllow(billCalcs, rentDistGrouped, contractTemp))
                        {
                            CurrentIndex += rentDistGrouped.Count();
                            SetOnProcessDoc(_percCalculator.CalcPercentageProcess(CurrentIndex, DocsQtd));
                            break;
                        }

                        distDocs.Add(AllowCalculationProvision(billCalcs, rentDistGrouped.ToList(), contractTemp));
                    }

                    // Complete is reached only when no contract broke the loop.
                    if (!invalidToAllow)
                        trans.Complete();
                }

                // A failed group creates no orders, and the loop moves on to the next group.
                if (invalidToAllow)
                    continue;

                foreach (var distDoc in distDocs)
                    CreateRentMeasurementOrders(distDoc, billCalcParams);
            }
        }

        /// <summary>
        /// Splits the distributions into groups that can be released in one transaction, where
        /// contracts share a group when their distributions share a tax value range. Example: A
        /// uses r1, B uses r2 and C uses r1 and r2. A opens G1{r1}, B opens G2{r2}, and C joins the
        /// first match, G1, which becomes {r1, r2}, while G2 stays separate. A contract whose
        /// ranges are all null adds no ranges, so no later contract can join its group.
        /// </summary>
        private List<RentDistTax> GetDistTaxList(List<BillingCalculation> billCalculations, List<RentDistribution> rentDistributions)
        {
            if (rentDistributions.IsEmpty())
                return [];

            var billCalcsGrouped = billCalculations.GroupBy(c => c.ContractId);

            List<RentDistTax> distTaxList = [];

            foreach (var billCalcGrouped in billCalcsGrouped)
            {
                // Only contracts that appear in the billing calculations are gathered, so
                // distributions of any other contract are left out of every group.
                List<RentDistribution> currentDistList = rentDistributions.Where(c => c.ContractId == billCalcGrouped.Key).ToList();

                // Grouping by the range and taking the keys yields the distinct ranges of this
                // contract, and null counts as a key when a distribution has no range.
                var taxList = currentDistList.GroupBy(c => c.RentDistributionTaxValueRange).Select(x => x.Key);

                // A match is any range in common, compared with Equals, and only the first
                // matching group is used.
                RentDistTax distTax = distTaxList.FirstOrDefault(dist => dist.Taxes.Any(tax => taxList.Any(c => tax.Equals(c))));

                if (distTax == null)
                {
                    RentDistTax newDistTax = new RentDistTax();
                    newDistTax.Dists.AddRange(currentDistList);
                    foreach (var tax in taxList)
                        if (tax != null)
                            newDistTax.Taxes.Add(tax);

                    distTaxList.Add(newDistTax);
                }
                else
                {
                    // Distinct ranges are added to the existing group, with nulls and duplicates
                    // skipped, so later contracts can match on them.
                    distTax.Dists.AddRange(currentDistList);
                    foreach (var tax in taxList)
                        if (tax != null && !distTax.Taxes.Contains(tax))
                            distTax.Taxes.Add(tax);
                }

            }
            return distTaxList;
        }

        /// <summary>
        /// Builds and saves one contract's documents in a fixed order. The measurement is built
        /// first, which fills BillCalcsToClose with installment lines, and is then added.
        /// Installments are updated against the added measurement, links to source measurements are
        /// saved, and the rent measurement is created from the measurement and the contract's
        /// distributions. QtdRentDist carries the distribution count forward for progress.
        /// </summary>
        private RentDistributionDocToAllow AllowCalculationProvision(IEnumerable<BillingCalculation> billCalcs, List<RentDistribution> rentDistributions, Contract contract)
        {
            BillCalcsToClose.Clear();
            Measurement measurement = CreateMeasurement(billCalcs, contract);
            SaveMeasurement(measurement);
            // This has to run after SaveMeasurement, because each installment is updated with the
            // measurement that has just been added.
            BillCalcsToClose.ForEach(c => c.Value.UpdateInstallment(measurement, c.Key));
            SaveMeasurementLinkeds(billCalcs, measurement);
            RentMeasurement rentMeasurement = SaveRentMeasurement(measurement, rentDistributions);

            return new RentDistributionDocToAllow
            {
                RentMeasurement = rentMeasurement,
                Measurement = measurement,
                Contract = contract,
                QtdRentDist = rentDistributions.Count,
            };
        }

        /// <summary>
        /// After the measurement is added, each line closes its expense period lines and provisions
        /// its sale report, so both are tied to the lines that have just been stored.
        /// </summary>
        private void SaveMeasurement(Measurement measurement)
        {
            measurement.Add();

            foreach (var msrLine in measurement.Lines)
            {
                _prodExpenseServ.ClosePeriodLines(msrLine.Expenses, msrLine);
                _prodSaleReportServ.Provisione(msrLine);
            }

            // Every line's StateRecord is reset to the enum default after the add, so later
            // updates no longer see the Created state set while the lines were built.
            measurement.Lines.ToList().ForEach(c => c.StateRecord = default(eState));
        }

        /// <summary>
        /// Only calculations billed by measurement are linked to the new measurement, and the
        /// measurements tied to it are then marked as billing allowed.
        /// </summary>
        private void SaveMeasurementLinkeds(IEnumerable<BillingCalculation> billCalcs, Measurement measurementDest)
        {
            var billCalcsByMsr = billCalcs.Where(c => c.IsBillingByMeasurement());

            _msrLinkedServ.SaveMeasurementLinked(billCalcsByMsr, measurementDest);
            _msrLinkedServ.SetMeasurementsBillingAllowed(measurementDest.Id);
        }

        /// <summary>
        /// The rent measurement is created from the saved measurement and the contract's
        /// distributions, then added, and it becomes the parent of the beneficiary orders.
        /// </summary>
        private RentMeasurement SaveRentMeasurement(Measurement measurement, List<RentDistribution> rentDistributions)
        {
            RentMeasurement rentMsr = _rentMsrServ.CreateRentMeasurement(measurement, rentDistributions);
            rentMsr.Add();

            return rentMsr;
        }

        /// <summary>
        /// Gathers the beneficiaries of every product of every undertaking and creates one order
        /// for each. Each order commits on its own, so if one throws, the orders before it stay
        /// written and the rent measurement is not marked allowed. Progress then advances by the
        /// contract's distribution count.
        /// </summary>
        private void CreateRentMeasurementOrders(RentDistributionDocToAllow docToAllow, BillingCalcParams billCalcParams)
        {
            RentMeasurement rentMsr = docToAllow.RentMeasurement;
            var beneficiariesToUpdate = new List<RentMeasurementBeneficiary>();
            rentMsr.Undertakings.ForEach(u => u.Products.ForEach(p => beneficiariesToUpdate.AddRange(p.Beneficiaries)));

            foreach (var beneficiary in beneficiariesToUpdate)
                CreateRentMeasurementOrder(beneficiary, docToAllow, billCalcParams);

            // The rent measurement is marked updated and allowed only after every beneficiary has
            // its order.
            rentMsr.StateRecord = eState.Updated;
            rentMsr.SetAllowed();
            rentMsr.Update();

            CurrentIndex += docToAllow.QtdRentDist;
            SetOnProcessDoc(_percCalculator.CalcPercentageProcess(CurrentIndex, DocsQtd));

        }

        /// <summary>
        /// Saves one beneficiary's order and links its id back to the beneficiary within a
        /// transaction plus a connection transaction. On an exception the connection is rolled back
        /// and the exception rethrown, which skips Complete on the outer transaction.
        /// </summary>
        private void CreateRentMeasurementOrder(RentMeasurementBeneficiary beneficiary, RentDistributionDocToAllow docToAllow, BillingCalcParams billCalcParams)
        {
            using (TransManager transManager = TransManager.GetTrans("default"))
            {
                using (ConnTrans connControl = new ConnTrans())
                {

                    try
                    {
                        var rentMsrDrtId = _rentMsrOrderServ.SaveRentMeasurementOrder(beneficiary, docToAllow.Contract, docToAllow.Measurement, docToAllow.RentMeasurement.Id, billCalcParams, _dimensionService);
                        // The order id returned by the save is what ties the beneficiary to its
                        // order.
                        beneficiary.RentMeasurementOrderId = rentMsrDrtId;
                        beneficiary.StateRecord = eState.Updated;
                        beneficiary.SetAllowed();
                        beneficiary.Update();
                        
                        connControl.Commit();
                    }
                    catch (Exception ex)
                    {
                        connControl.RollBack();
                        throw ex;
                    }
                }

                transManager.Complete();
            }
        }

        /// <summary>
        /// Builds an unsaved measurement for one contract. Calculations billed by measurement bring
        /// in copies of every line of their source measurement, and all other calculations add one
        /// line built from their contract line.
        /// </summary>
        private Measurement CreateMeasurement(IEnumerable<BillingCalculation> billCalcs, Contract contract)
        {
            string commentsForMeasurement = "Medição gerada automaticamente para distribuição de aluguéis";
            // The header due date is the earliest due date among the calculations; for example,
            // due dates on the 10th and the 5th give the 5th. Min throws on an empty sequence, and
            // the callers pass only contracts that have calculations.
            DateTime dueDate = billCalcs.Min(c => c.DueDate);
            Measurement measurement = CreateMeasurementAndFillHeader(contract, dueDate, commentsForMeasurement);

            foreach (var billCalc in billCalcs)
            {
                if (billCalc.IsBillingByMeasurement())
                {
                    // For a calculation billed by measurement, DocId is read as the source
                    // measurement's id.
                    var mrsLines = new MeasurementQuerys().GetMrsLinesByMeasurementId(billCalc.DocId);
                    foreach (var mrsLine in mrsLines)
                    {
                        MeasurementLine msrLine = new MeasurementLine(mrsLine);
                        _tableAdapterHelper.DisableLog(msrLine);
                        // Clearing the ids and setting the Created state makes each copy a new
                        // line of the new measurement, while MeasurementLineRef still points to
                        // the source line it came from.
                        msrLine.Id = 0;
                        msrLine.MeasurementId = 0;
                        msrLine.StateRecord = eState.Created;
                        msrLine.MeasurementLineSourceEnum = MeasurementLineSourceEnum.MeasurementLineLinked;
                        msrLine.MeasurementLineRef = mrsLine;
                        // Each copied line takes the calculation's reference period, not the
                        // source line's.
                        msrLine.SetReferenceInitialAndFinal(billCalc.ReferenceDateInitial, billCalc.ReferenceDateFinal);
                        measurement.Lines.Add(msrLine);
                    }

                    continue;
                }

                // For every other calculation, ContractLineId selects the contract line used to
                // build the new line.
                ContractLine cntLine = _cntQuery.GetContractLineById(billCalc.ContractLineId);
                MeasurementLine msrCntLine = CreateMeasurementLineAndFill(billCalc, contract, cntLine, measurement);
                measurement.Lines.Add(msrCntLine);
            }

            return measurement;
        }

        /// <summary>
        /// Fills a new measurement header from the contract. It is marked approved and billing
        /// allowed, with approval sequence, user field validation and value deduction switched off,
        /// and its reference period is taken from the run.
        /// </summary>
        private Measurement CreateMeasurementAndFillHeader(Contract contract, DateTime dueDate, string comments)
        {
            Measurement measurement = DBContractOne.CreateObject<Measurement>();
            _tableAdapterHelper.DisableLog(measurement);
            measurement.FillByContractHeaderInfo(contract);
            // Create and add dates both come from the server clock, not the local machine.
            measurement.CreateDate = measurement.DateAdd = ServerDate.GetServerDate();
            measurement.NotGenerateApprovalSequence = true;
            measurement.SourceEnum = MeasurementSourceEnum.RentDistribution;
            measurement.StatusPurchaseOrderEnum = MeasurementStatusInvoiceEnum.Approved;
            measurement.RmvCalculationTypeEnum = contract.RmvCalculationTypeEnum;
            measurement.DueDate = dueDate;
            measurement.Comments = comments;
            measurement.NotValiUserField = true;
            measurement.NotDeduceValue = true;
            measurement.SetBillingAllowed();
            // Throws if the run's reference period is missing, which stops the current contract's
            // transaction.
            SetReferenceDates(measurement);

            return measurement;
        }

        /// <summary>
        /// Builds a measurement line from a contract line and copies the calculation's values,
        /// expressions, sale report data, expenses and ranges. An installment calculation also
        /// loads its installment, validates that it can be billed and applies its discount, then
        /// queues it for update after the measurement is added.
        /// </summary>
        private MeasurementLine CreateMeasurementLineAndFill(BillingCalculation billCalc, Contract contract, ContractLine contractLine, Measurement measurement)
        {
            MeasurementLine msrLine = DBContractOne.CreateObject<MeasurementLine>();
            _tableAdapterHelper.DisableLog(msrLine);
            msrLine.FillByContractLine(contractLine);
            msrLine.FillOcrCode(contract, contractLine);
            msrLine.WhsCode = contractLine.WhsCode;
            msrLine.MeasurementByEnum = MeasurementByEnum.ByValue;
            msrLine.CalculationTypeEnum = contractLine.CalculationTypeEnum;
            // The value is rounded to two decimals with Math.Round's default to-even rule:
            // 1234.5678 becomes 1234.57, and 1234.565 becomes 1234.56.
            msrLine.MeasurementValue = Math.Round(billCalc.DocTotal, 2);
            msrLine.NotValiUserField = true;
            msrLine.ProductExpression = billCalc.Expression;
            msrLine.ProductExpressionFinal = billCalc.ExpressionFinal;
            // SALE REPORT RANGE
            msrLine.SaleRepRangeTypeEnum = billCalc.SaleRepRangeTypeEnum;
            msrLine.SaleReportValueSourceEnum = billCalc.SaleReportValueSourceEnum;
            msrLine.SaleReportValueBase = billCalc.SaleReportValueBase;
            msrLine.SaleRepValueAfterCalc = billCalc.SaleRepValueAfterCalc;
            msrLine.GuaranteedMinimumTypeEnum = billCalc.GuaranteedMinimumTypeEnum;
            msrLine.MeasurementLineSourceEnum = MeasurementLineSourceEnum.ContractLine;

            msrLine.Expenses.AddRange(CreateMeasurementLineExpenses(billCalc));
            msrLine.ExpressionFields.AddRange(CreateMeasurementExpressionFields(billCalc));
            msrLine.SaleReports.AddRange(CreateMeasurementLineSaleReports(billCalc));
            msrLine.SaleRepRanges.AddRange(CreateMeasurementLineSaleReportRanges(billCalc));

            
            if (billCalc.IsBillingByInstallment())
            {
                // For an installment calculation, DocId is read as the installment's id;
                // ValidStatuToBill runs before any of its values reach the line.
                Installment installment = DBContractOne.GetByKey<Installment>(billCalc.DocId);
                installment.ValidStatuToBill();
                msrLine.MeasurementValue = Math.Round(billCalc.DocTotal, 2);
                msrLine.InstallmentId = installment.Id;
                msrLine.InstallmentDocTotal = installment.DocTotal;
                msrLine.DiscPercentInstallment = installment.DiscPercent;
                // An installment line takes the installment's own reference period, while other
                // lines take the calculation's period in the else branch.
                msrLine.SetReferenceInitialAndFinal(installment.ReferenceDateInitial, installment.ReferenceDateFinal);
                installment.AddDiscountInMeasurement(measurement, msrLine);

                // The installment is only queued here, because the measurement it must be updated
                // against has not been added yet.
                BillCalcsToClose.Add(new(billCalc, installment));

            }
            else
                msrLine.SetReferenceInitialAndFinal(billCalc.ReferenceDateInitial, billCalc.ReferenceDateFinal);

            return msrLine;
        }

        /// <summary>
        /// This and the three builders that follow map the calculation's child collections one to
        /// one onto measurement line children; an empty collection gives an empty list.
        /// </summary>
        private List<MeasurementLineExpense> CreateMeasurementLineExpenses(BillingCalculation billCalc)
        {
            List<MeasurementLineExpense> expenses = [];

            foreach (var expense in billCalc.Expenses)
                expenses.Add(CreateMeasurementExpense(expense));

            return expenses;
        }

        private List<MeasurementLineExpressionField> CreateMeasurementExpressionFields(BillingCalculation billCalc)
        {
            List<MeasurementLineExpressionField> expressionFields = [];

            foreach (var expression in billCalc.Expressions)
                expressionFields.Add(CreateMeasurementExpressionField(expression));

            return expressionFields;
        }

        private List<MeasurementLineSaleReport> CreateMeasurementLineSaleReports(BillingCalculation billCalc)
        {
            List<MeasurementLineSaleReport> saleReports = [];

            foreach (var saleReport in billCalc.Reports)
                saleReports.Add(CreateMeasurementLineSaleReport(saleReport));

            return saleReports;
        }

        private List<MeasurementLineSaleReportRange> CreateMeasurementLineSaleReportRanges(BillingCalculation billCalc)
        {
            List<MeasurementLineSaleReportRange> saleRepRanges = [];

            foreach (var billRange in billCalc.ReportRanges)
                saleRepRanges.Add(CreateMeasurementLineSaleReportRange(billRange));

            return saleRepRanges;
        }

        /// <summary>
        /// The expense period line must still be active, otherwise the release of this contract
        /// stops with an exception.
        /// </summary>
        private MeasurementLineExpense CreateMeasurementExpense(BillingCalculationExpense expense)
        {
            ValidIfExpenseIsOpen(expense);

            MeasurementLineExpense measurementExpense = DBContractOne.CreateObject<MeasurementLineExpense>();
            measurementExpense.ExpensePeriodLineId = expense.ProductExpensePeriodLineId;
            measurementExpense.PeriodInitial = expense.PeriodInitial;
            measurementExpense.PeriodFinal = expense.PeriodFinal;
            measurementExpense.Quantity = expense.Quantity;

            return measurementExpense;
        }

        private MeasurementLineExpressionField CreateMeasurementExpressionField(BillingCalculationExpression expression)
        {
            MeasurementLineExpressionField expressionField = DBContractOne.CreateObject<MeasurementLineExpressionField>();
            expressionField.DocId = expression.DocId;
            expressionField.SourceEnum = expression.ExpLineSourceEnum;
            expressionField.TypeEnum = expression.TypeEnum;
            expressionField.DocFieldName = expression.DocFieldName;
            expressionField.DocFieldDescription = expression.DocFieldDescription;
            expressionField.DocValue = expression.DocValue;

            return expressionField;
        }

        private MeasurementLineSaleReport CreateMeasurementLineSaleReport(BillingCalculationSaleReport saleReport)
        {
            // The sale report must be closed, otherwise the release stops with an exception.
            ValidIfSaleReportIsClose(saleReport);

            MeasurementLineSaleReport measurementSaleReport = DBContractOne.CreateObject<MeasurementLineSaleReport>();
            measurementSaleReport.SaleReportId = saleReport.DocId;
            measurementSaleReport.DocTotal = saleReport.DocValue;
            measurementSaleReport.TransactionsNumber = saleReport.TransactionsNumber;

            return measurementSaleReport;
        }

        /// <summary>
        /// Copies one revenue range of the calculation, with limits, effective period, base,
        /// percent and total, onto a new measurement line range.
        /// </summary>
        public MeasurementLineSaleReportRange CreateMeasurementLineSaleReportRange(BillingCalculationSaleReportRange billRange)
        {
            MeasurementLineSaleReportRange msrBillsRange = DBContractOne.CreateObject<MeasurementLineSaleReportRange>();
            msrBillsRange.InitialValue = billRange.InitialValue;
            msrBillsRange.EndValue = billRange.EndValue;
            msrBillsRange.RevenueTypeId = billRange.RevenueTypeId;
            msrBillsRange.EffectiveDateInitial = billRange.EffectiveDateInitial;
            msrBillsRange.EffectiveDateFinal = billRange.EffectiveDateFinal;
            msrBillsRange.BaseValue = billRange.BaseValue;
            msrBillsRange.Percent = billRange.Percent;
            msrBillsRange.Total = billRange.Total;

            return msrBillsRange;
        }
        #endregion

        #region Allow Provision Partial Distribution
        /// <summary>
        /// Releases rent measurements that were partly allowed before. For each one, its
        /// distributions and rent measurement are validated, then its beneficiaries' orders are
        /// written in one transaction. Progress counts rent measurements with a local counter, so
        /// the shared counters are not touched.
        /// </summary>
        public void AllowProvisionPartial(List<RentMeasurementPartial> rentMsrPartials, List<RentDistribution> rentDistributions, GuaranteedFilters filters, BillingCalcParams billCalcParams)
        {
            SetOnStartProcessDoc("Liberação de documentos...");
            StartProcessToAllow(filters);

            int qtdDocs = rentMsrPartials.Count;
            int currentIndex = 0;

            foreach (RentMeasurementPartial rentMsrPartial in rentMsrPartials)
            {
                currentIndex++;

                // Distributions are matched to the rent measurement by RentMeasurementId; an empty
                // match is reported below and the rent measurement is skipped.
                List<RentDistribution> rentDistsByRentMsr = rentDistributions.Where(c => c.RentMeasurementId == rentMsrPartial.RentMeasurementId).ToList();
                RentMeasurement rentMeasurement = DBContractOne.GetByKey<RentMeasurement>(rentMsrPartial.RentMeasurementId, "medição de aluguel");

                // The && means a rent measurement with no distributions gets only that one
                // notification, and its status is not checked.
                if (IsValidAllowPartialProvision(rentDistsByRentMsr, rentMsrPartial) && IsValidRentMeasurement(rentMeasurement) )
                {
                    Contract contract = _cntQuery.GetContractById(rentMsrPartial.RentMeasurementContractId);                   
                    Measurement measurement = DBContractOne.GetByKey<Measurement>(rentMsrPartial.RentMeasurementMeasurementId);
                    
                    SaveRentMeasurement(contract, measurement, rentMsrPartial, rentMeasurement, rentDistsByRentMsr, billCalcParams);
                }

                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(currentIndex, qtdDocs));
            }

            SetOnEndProcessDoc("");
        }

        /// <summary>
        /// Writes one order for each distribution's beneficiary and then marks the rent measurement
        /// allowed, all in one connection transaction, so an exception rolls back the whole rent
        /// measurement, rethrows and skips Complete.
        /// </summary>
        private void SaveRentMeasurement(Contract contract, Measurement measurement, RentMeasurementPartial rentMsrPartial, RentMeasurement rentMeasurement, List<RentDistribution> rentDistributions, BillingCalcParams billCalcParams)
        {
            using (TransManager transManager = TransManager.GetTrans("default"))
            {
                using (ConnTrans connControl = new ConnTrans())
                {
                    try
                    {
                        foreach (var rentDist in rentDistributions)
                        {
                            RentMeasurementBeneficiary beneficiary = DBContractOne.GetByKey<RentMeasurementBeneficiary>(rentDist.RentMeasurementBeneficiaryId, "beneficiário da distribuição");
                            beneficiary.FillItems();                            
                            // FillItems loads the beneficiary's items, and the card code and name
                            // are overwritten from the distribution before the order is saved, so
                            // the order uses the distribution's values.
                            beneficiary.CardCode = rentDist.BeneficiaryCardCode;
                            beneficiary.CardName = rentDist.BeneficiaryCardName;

                            int rentMsrDrtId = _rentMsrOrderServ.SaveRentMeasurementOrder(beneficiary, contract, measurement, rentDist.RentMeasurementId,  billCalcParams, _dimensionService);
                            
                            beneficiary.RentMeasurementOrderId = rentMsrDrtId;
                            beneficiary.SetAllowed();
                            beneficiary.SetModifyState();
                            beneficiary.Update();
                        }

                        // The rent measurement is marked allowed only after every beneficiary has
                        // an order.
                        _rentMsrServ.SetRentMeasurementAllowed(rentMeasurement);
                        connControl.Commit();
                    }
                    catch (Exception ex)
                    {
                        connControl.RollBack();
                        throw ex;
                    }
                }

                transManager.Complete();
            }
        }
        #endregion

        #region Cancel RentMeasurementOrder
        /// <summary>
        /// Cancels orders, with view models grouped by order id so each order is cancelled once
        /// even when several beneficiaries share it. An order that is not open adds a notification
        /// and the loop moves on. Progress counts groups, not view models.
        /// </summary>
        public void CancelRentMeasurementOrders(List<RentMeasurementViewModel> viewModels)
        {
            var rentMsrOrderIdGrouped = viewModels.GroupBy(c => c.RentMeasurementOrderId);
            var qtdRentMsrOrderId = rentMsrOrderIdGrouped.Count();
            int currentRentMsrOrderId = 0;

            SetOnStartProcessDoc("Cancelamento de documento");

            foreach (var rentMsrOrderIdGroup in rentMsrOrderIdGrouped)
            {
                currentRentMsrOrderId++;

                var viewModel = rentMsrOrderIdGroup.FirstOrDefault();
                RentMeasurementOrder rentMsrDrt = DBContractOne.GetByKey<RentMeasurementOrder>(viewModel.RentMeasurementOrderId, "Pedido da Distribuição");

                if (rentMsrDrt.IsOpen())
                {
                    CancelRentMeasurementOrders(rentMsrDrt);
                    // History is written for the first view model of the group only, after the
                    // cancel has run.
                    AddRentMsrBeneficiaryHist(viewModel);
                }
                else
                    AddNotification("RentMsrOrder", $"Pedido da distribuição não está aberto.");

                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(currentRentMsrOrderId, qtdRentMsrOrderId));
            }

            SetOnEndProcessDoc("");
        }

        private void CancelRentMeasurementOrders(RentMeasurementOrder rentMsrOrder)
        {
            using (TransManager transManager = TransManager.GetTrans("default"))
            {
                using (ConnTrans connControl = new ConnTrans())
                {
                    try
                    {
                        _rentMsrServ.CancelRentMeasurementOrder(rentMsrOrder);
                        connControl.Commit();
                    }
                    catch (Exception ex)
                    {
                        connControl.RollBack();
                        throw ex;
                    }
                }

                transManager.Complete();
            }
        }
        #endregion

        #region Provision RentMeasurementOrders
        /// <summary>
        /// Turns open orders into invoices. View models are grouped by measurement so the tax model
        /// is looked up once for each measurement. Progress counts view models, not measurements.
        /// </summary>
        public void Provision(List<RentMeasurementViewModel> rentMsrViewModels, BillingCalcParams billCalcParams)
        {
            SetOnStartProcessDoc("Provisão de documentos...");

            var viewModelGrouped = rentMsrViewModels.GroupBy(c => c.MeasurementId);
            int qtdDocs = rentMsrViewModels.Count;
            int currentIndex = 0;

            foreach (var viewModels in viewModelGrouped)
            {
                var viewModel = viewModels.FirstOrDefault();
                Measurement measurement = DBContractOne.GetByKey<Measurement>(viewModel.MeasurementId, "Medição");
                // The usage of the measurement's first line alone chooses the purchase tax model
                // for every order of that measurement.
                int usageId = measurement.Lines.FirstOrDefault().UsageId;
                PurchaseTaxModelUser purchaseTaxModelUser = _purchaseTaxModelUserServ.GetPurchaseTaxModelByUsege(measurement.CompanyId, usageId);
                _purchaseTaxModelUserServ.AsserUsageIsNotEmpty(purchaseTaxModelUser, measurement.CompanyId);
                // The same billCalcParams object is reused: its tax model is overwritten for each
                // measurement and its BplId for each order, so it holds the last values when the
                // call ends.
                billCalcParams.PurchaseTaxModelUser = purchaseTaxModelUser;

                foreach (var rentMsrViewModel in viewModels)
                {
                    currentIndex++;
                    RentMeasurementOrder rentMsrOrder = DBContractOne.GetByKey<RentMeasurementOrder>(rentMsrViewModel.RentMeasurementOrderId);
                    // The view model is attached to the order before the invoice is saved.
                    rentMsrOrder.RentMeasurementViewModel =  rentMsrViewModel;

                    if (rentMsrOrder.IsOpen())
                    {
                        billCalcParams.BplId = rentMsrViewModel.BusinessPlaceId;
                        Provision(measurement, rentMsrOrder, billCalcParams);
                    }
                    else
                        AddNotification("RentMsrOrder", $"Pedido da distribuição não está aberto.");

                    SetOnProcessDoc(_percCalculator.CalcPercentageProcess(currentIndex, qtdDocs));
                }
            }

            SetOnEndProcessDoc("");
        }

        /// <summary>
        /// Saves the invoice and stores its id on the order, marks the order's beneficiaries and
        /// the linked measurements as provisioned, and updates the order, all in one connection
        /// transaction; an exception rolls back and rethrows, which skips Complete.
        /// </summary>
        private void Provision(Measurement measurement, RentMeasurementOrder rentMsrOrder, BillingCalcParams billCalcParams)
        {
            using (TransManager transManager = TransManager.GetTrans("default"))
            {
                using (ConnTrans connControl = new ConnTrans())
                {
                    try
                    {
                        rentMsrOrder.RentMeasurementInvoiceId = _rentMsrInvoiceServ.SaveRentMeasurementInvoice(rentMsrOrder, measurement, billCalcParams);
                        _rentMsrServ.SetBeneficiariesProvisioneds(rentMsrOrder);
                        rentMsrOrder.SetModifyState();
                        rentMsrOrder.Update();
                        _msrLinkedServ.SetMeasurementsProvisioned(measurement.Id);
                        connControl.Commit();
                    }
                    catch (Exception ex)
                    {
                        connControl.RollBack();
                        throw ex;
                    }
                }

                transManager.Complete();
            }
        }

        #endregion

        #region Cancel RentMeasurementInvoices
        /// <summary>
        /// Cancels invoices, with view models grouped by invoice id so each invoice is cancelled
        /// once. An invoice that is not open adds a notification and the loop moves on, and history
        /// is written for the first view model of each group.
        /// </summary>
        public void CancelRentMeasurementInvoices(List<RentMeasurementViewModel> viewModels)
        {
            var rentMsrInvoiceIdGrouped = viewModels.GroupBy(c => c.RentMeasurementInvoiceId);
            var qtdRentMsrInvoiceId = rentMsrInvoiceIdGrouped.Count();
            int currentRentMsrInvoiceId = 0;

            SetOnStartProcessDoc("Cancelamento de documento");

            foreach (var rentMsrInvoiceIdGroup in rentMsrInvoiceIdGrouped)
            {
                currentRentMsrInvoiceId++;

                var viewModel = rentMsrInvoiceIdGroup.FirstOrDefault();
                RentMeasurementInvoice rentMsrInvoice = DBContractOne.GetByKey<RentMeasurementInvoice>(viewModel.RentMeasurementInvoiceId, "Nota da Distribuição");

                if (rentMsrInvoice.IsOpen())
                {
                    CancelRentMeasurementInvoices(rentMsrInvoice);
                    AddRentMsrBeneficiaryHist(viewModel);
                }
                else
                    AddNotification("RentMsrInvoice", $"Nota fiscal da distribuição não está aberta.");

                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(currentRentMsrInvoiceId, qtdRentMsrInvoiceId));
            }

            SetOnEndProcessDoc("");
        }

        /// <summary>
        /// One cancellation runs inside its own transaction pair, so a failure rolls back only this
        /// invoice before the exception escapes and ends the loop.
        /// </summary>
        private void CancelRentMeasurementInvoices(RentMeasurementInvoice rentMsrInvoice)
        {
            using (TransManager transManager = TransManager.GetTrans("default"))
            {
                using (ConnTrans connControl = new ConnTrans())
                {
                    try
                    {
                        _rentMsrServ.CancelRentMeasurementInvoice(rentMsrInvoice);
                        connControl.Commit();
                    }
                    catch (Exception ex)
                    {
                        connControl.RollBack();
                        throw ex;
                    }
                }

                transManager.Complete();
            }
        }
        #endregion

        #region Auxiliar methods

        /// <summary>
        /// Writes a history row copying the beneficiary's fields, with the centralized flag taken
        /// from the view model. The callers run it after the cancel, so the snapshot is the
        /// beneficiary as loaded at that point.
        /// </summary>
        private void AddRentMsrBeneficiaryHist(RentMeasurementViewModel rentMsrViewModel)
        {
            var beneficiary = DBContractOne.GetByKey<RentMeasurementBeneficiary>(rentMsrViewModel.RentMeasurementBeneficiaryId, "beneficiário da medição de aluguel");

            RentMeasurementBeneficiaryHist benefHist = DBContractOne.CreateObject<RentMeasurementBeneficiaryHist>();
            benefHist.IsCentralized = rentMsrViewModel.IsClassificationProvisionTypeCentralized();
            benefHist.RentMeasurementBeneficiaryId = beneficiary.Id;
            benefHist.RentMeasurementProductId = beneficiary.RentMeasurementProductId;
            benefHist.BeneficiaryId = beneficiary.BeneficiaryId;
            benefHist.CardCode = beneficiary.CardCode;
            benefHist.CardName = beneficiary.CardName;
            benefHist.PercentageRent = beneficiary.PercentageRent;
            benefHist.RentTotal = beneficiary.RentTotal;
            benefHist.Status = beneficiary.Status;
            benefHist.RentMeasurementOrderId = beneficiary.RentMeasurementOrderId;
            benefHist.RentMeasurementInvoiceId = beneficiary.RentMeasurementInvoiceId;
            benefHist.TaxValueRangeId = beneficiary.TaxValueRangeId;
            benefHist.TaxSum = beneficiary.TaxSum;
            benefHist.Add();
        }

        /// <summary>
        /// Reads the period captured by StartProcessToAllow; if either date fails
        /// Verify.IsValidDate, the measurement cannot be built and an exception is thrown.
        /// </summary>
        private void SetReferenceDates(Measurement measurement)
        {
            if (!Verify.IsValidDate(_initialRefDate))
                throw new Exception("Referência inicial não informada");

            if (!Verify.IsValidDate(_finalRefDate))
                throw new Exception("Referência final não informada");

            measurement.SetReferenceInitialAndFinal(_initialRefDate, _finalRefDate);
        }

        /// <summary>
        /// Adds a notification keyed by contract line id when the calculation is invalid, and
        /// returns whether it was invalid.
        /// </summary>
        private bool AddNotification(BillingCalculation billCalc)
        {
            if (billCalc.IsNotValid)
                AddNotification(billCalc.ContractLineId.ToString(), billCalc.ErrorMessage);

            return billCalc.IsNotValid;
        }

        /// <summary>
        /// Adds one notification for each invalid calculation and returns true if any exist.
        /// </summary>
        private bool AddNotification(IEnumerable<BillingCalculation> billCalcs)
        {
            var billCalcsInvalids = billCalcs.Where(c => c.IsNotValid);

            foreach (var billCalc in billCalcsInvalids)
                AddNotification(billCalc);

            return billCalcsInvalids.Any();
        }

        /// <summary>
        /// Checks in order and stops at the first failure: any earlier notification, invalid
        /// calculations, no distributions, then a classification type mismatch. Because
        /// HasNotifications comes first, one failed contract makes every later contract invalid
        /// too.
        /// </summary>
        private bool IsInvalidToAllow(IEnumerable<BillingCalculation> billCalcs, IGrouping<int, RentDistribution> rentDistGrouped, Contract contractTemp)
        {
            return HasNotifications || AddNotification(billCalcs) || !IsValidAllowProvision(rentDistGrouped.ToList(), contractTemp.Id) || !IsValidClassificationProvisionType(rentDistGrouped.ToList(), contractTemp);
        }

        /// <summary>
        /// Only rent measurements still pending partial release or provisioning pass; the
        /// notification key includes the rent measurement id so each failure is kept apart.
        /// </summary>
        private bool IsValidRentMeasurement(RentMeasurement rentMeasurement)
        {
            if (!rentMeasurement.IsStatusPartialAllowedProvisioned())
            {
                AddNotification($"RENT_MSR_ID_{rentMeasurement.Id}", $"Medição de aluguel referente a medição Nº [{rentMeasurement.MeasurementId}] não está pendente de liberação/provisionamento.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// A contract with no distributions cannot be released; the key includes the contract id so
        /// each contract reports separately.
        /// </summary>
        private bool IsValidAllowProvision(List<RentDistribution> rentDistsByContract, int contractId)
        {
            if (rentDistsByContract.IsEmpty())
            {
                AddNotification($"RENTMSR_BY_CNT{contractId}", $"Não foram encontrados produtos/beneficiários para o processo de distribuição referente ao contrato [{contractId}].");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same rule for the partial path, keyed by the rent measurement id, while the message
        /// shows the contract id.
        /// </summary>
        private bool IsValidAllowPartialProvision(List<RentDistribution> rentDistsByRentMsr, RentMeasurementPartial rentMsrPartial)
        {
            if (rentDistsByRentMsr.IsEmpty())
            {
                AddNotification($"RENTMSR_PARTIAL_CNT{rentMsrPartial.RentMeasurementId}", $"Não foram encontrados produtos/beneficiários para o processo de distribuição parcial referente ao contrato [{rentMsrPartial.RentMeasurementContractId}].");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every distribution must carry the classification provision type that the contract's
        /// classification has now; for example, if one distribution was read as centralized and the
        /// contract now resolves to a different type, the contract is refused and must be listed
        /// again.
        /// </summary>
        private bool IsValidClassificationProvisionType(List<RentDistribution> rentDistributions, Contract contract)
        {
            ClassificationProvisionTypeEnum classProvType = _rentDistQuery.GetAndValidClassificationProvisionType(contract.Id, contract.ClassificationId);

            if (!rentDistributions.All(c => c.ClassificationProvisionTypeEnum.Equals(classProvType)))
            {
                AddNotification($"ClassificationProvisionType_CNT_{contract.Id}", $"{Contracts.Classification.FieldsDescription.ClassificationProvisionType} vinculado ao contrato não corresponde ao tipo de faturamento da distribuição.\nPor favor, liste o(s) contrato(s) novamente.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Throws when either release date is DateTime.MinValue, with a separate message for both
        /// missing, only the initial one, or only the final one.
        /// </summary>
        private void ValidDates(DateTime effDateInitial, DateTime effDateFinal)
        {

            if (DateTime.MinValue.Equals(effDateInitial) && DateTime.MinValue.Equals(effDateFinal))
                throw new Exception("Datas para liberação não informadas. É necessário informar datas para liberação em processo de distribuição.");

            if (DateTime.MinValue.Equals(effDateInitial))
                throw new Exception("Data inicial para liberação não informada. É necessário informar datas para liberação em processo de distribuição.");

            if (DateTime.MinValue.Equals(effDateFinal))
                throw new Exception("Data final para liberação não informada. É necessário informar datas para liberação em processo de distribuição.");
        }

        /// <summary>
        /// An expense period line that is no longer active means the expense was already billed, so
        /// the release stops with an exception.
        /// </summary>
        private void ValidIfExpenseIsOpen(BillingCalculationExpense expense)
        {
            if (!_prodExpenseServ.IsExpensePeriodLineActive(expense.ProductExpensePeriodLineId))
                throw new Exception
                (
                    $"Não foi possível realizar faturamento calculado.\n" +
                    $"A medição da despesa referente ao período [{expense.Period}] " +
                    $"para o contrato [{expense.ContractId}] e quantidade [{expense.Quantity}] já foi faturada."
                );
        }

        /// <summary>
        /// Throws unless the sale report's status is Closed.
        /// </summary>
        private void ValidIfSaleReportIsClose(BillingCalculationSaleReport saleReport)
        {
            if (!_prodSaleReportServ.IsStatus(saleReport.DocId, ProductSaleReportStatusEnum.Closed))
                throw new Exception("Não foi possível realizar faturamento calculado. Informativo de venda não está encerrado.");
        }
        #endregion

        #region Events Methods
        /// <summary>
        /// Raises the start event with 0 percent and the stage description.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnStartProcessDoc?.Invoke(this, new(0, description, showProgressBar));
        }

        /// <summary>
        /// Raises the end event with 100 percent.
        /// </summary>
        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new(100, description, showProgressBar));
        }

        /// <summary>
        /// Raises the progress event with the given percentage and an empty description.
        /// </summary>
        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            OnProcessDoc?.Invoke(this, new(percent, "", showProgressBar));
        } 
        #endregion
    }
}
