/*
 * Turns billing calculations of condominium contracts into released documents, then carries those
 * documents on to invoicing and cancellation. A full release (AllowBilling) reloads each selected
 * calculation and attaches the owner distributions computed for it. It then works contract by
 * contract: inside one transaction it saves a measurement and a condominium measurement, and
 * afterwards it creates one sales order per owner group. AllowBillingPartial runs only the order
 * step, for condominium measurements that already exist. Bill and BillGroup turn open orders into
 * invoices and provision the measurement, and the cancel methods undo orders or invoices one at a
 * time. Validation problems become notifications on the service, and progress goes out through
 * three events driven by counters kept on the instance.
 */
using log4net;
using Obberel.DI;
using ContractOne.Common.Extentions;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Notifications;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.MeasurementLinkeds;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Measurements;
using ContractOne.DI.ProductExtraCosts;
using ContractOne.DI.ProductExtraCosts.Services;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Settings.TaxModelUsers;
using ContractOne.DI.Undertakings.Products.ProductExpenses.Services;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace ContractOne.DI.Contracts.Billings.Services.CondominiumDistributions
{
    /// <summary>
    /// Collects validation problems as notifications inherited from NotificationContext, which
    /// callers read through NotificationsCtx after a call returns. The full release turns a failing
    /// contract into a notification and moves on. The partial release, billing and cancel loops let
    /// an exception from a transactional step escape and end the loop.
    /// </summary>
    public class CondominiumDistributionService : NotificationContext, ICondominiumDistributionService
    {
        #region PRIVATE FIELDS
        private ILog _logger;
        private IPercentageCalculator _percCalculator;
        private ITableAdapterHelper _tableAdapterHelper;
        private IMeasurementLinkedService _msrLinkedServ;
        private IProductExpenseService _prodExpenseServ;
        private IProductSaleReportService _prodSaleReportServ;
        private IBillingCalculationQuery _billCalcQuery;
        private ITaxModelUserService _taxModelUserService;
        private ICompanySourceService _companySourceService;
        private ICondominiumMeasurementService _condMsrServ;
        private ICondominiumDistributionQuery _distQuery;
        private ICondominiumMeasurementLineQuery _condMsrLineQuery;
        private ICondominiumMeasurementOrderService _msrOrderServ;
        private ICondominiumMeasurementInvoiceService _msrInvoiceServ;
        private ICondominiumDistributionCalcService _distCalcServ;
        private IProductExtraCostService _productExtraCostServ;
        private IDataBaseHelperRepository _dataBaseHelperRepository;
        private IBillingCalculationService _billCalcServ;
        private IBillCalcExpressionService _billCalcExpressionServ;
        private ContractQuery _cntQuery;

        /// <summary>
        /// Reference period of the current release run. StartProcessToAllow copies it from the
        /// GuaranteedFilters, and each new measurement header receives it as date-only values.
        /// </summary>
        private DateTime _initialRefDate;
        private DateTime _finalRefDate;
        /// <summary>
        /// Database server date, read once per release run. It is stamped as both the create date
        /// and the add date of every measurement built in that run, so all of them share one date.
        /// </summary>
        private DateTime _serverDate;
        /// <summary>
        /// Progress counters shared by the release paths. DocsQtd is the number of owner
        /// distributions expected in the run and CurrentIndex is how many have been handled so far;
        /// the percentage calculator turns the pair into a percent. For example, 3 handled out of
        /// 12 gives CalcPercentageProcess(3, 12).
        /// </summary>
        private int CurrentIndex;
        private int DocsQtd;
        /// <summary>
        /// Progress events. Start is raised with 0 percent, end with 100 and the in-between event
        /// with the computed percent. Each is raised through a null-conditional call, so a run
        /// works with no subscriber at all.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;

        /// <summary>
        /// Release option taken from the public AllowBilling call. It is passed to the distribution
        /// calculation, and it is also copied onto each contract-line calculation that becomes a
        /// measurement line.
        /// </summary>
        private bool AllowSumOfOwnersValuesSmallerThanTotalToRelease { get; set; }

        /// <summary>
        /// Maps a project code to a warehouse code. GetWhsCodeBy fills it on demand, and it is
        /// never cleared here, so each project is looked up in the database at most once per
        /// service instance.
        /// </summary>
        private readonly Dictionary<string, string> _undertakingCached = new Dictionary<string, string>();
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Collaborators arrive by injection. The contract query is created directly, and the
        /// installment list starts empty because AllowCalculationBilling clears and refills it for
        /// every contract.
        /// </summary>
        public CondominiumDistributionService(
            ICondominiumMeasurementService condMsrServ,
            ICondominiumDistributionQuery distQuery,
            ICondominiumMeasurementLineQuery condMsrLineQuery,
            ICondominiumMeasurementOrderService msrOrderServ,
            ICondominiumMeasurementInvoiceService msrInvoiceServ,
            IMeasurementLinkedService msrLinkedServ,
            ICondominiumDistributionCalcService distCalcServ,
            IProductExtraCostService productExtraCostServ,
            IPercentageCalculator percCalculator,
            ITableAdapterHelper tableAdapterHelper,
            IProductExpenseService prodExpenseServ,
            IProductSaleReportService prodSaleReportServ,
            IBillingCalculationQuery billCalcQuery,
            ITaxModelUserService taxModelUserService,
            ICompanySourceService companySourceService,
            IBillingCalculationService billCalcServ,
            IDataBaseHelperRepository dataBaseHelperRepository,
            IBillCalcExpressionService billCalcExpressionServ)
        {
            _logger = LogManager.GetLogger(typeof(CondominiumDistributionService));
            _condMsrServ = condMsrServ;
            _distQuery = distQuery;
            _condMsrLineQuery = condMsrLineQuery;
            _msrOrderServ = msrOrderServ;
            _msrInvoiceServ = msrInvoiceServ;
            _msrLinkedServ = msrLinkedServ;
            _percCalculator = percCalculator;
            _tableAdapterHelper = tableAdapterHelper;
            _prodExpenseServ = prodExpenseServ;
            _prodSaleReportServ = prodSaleReportServ;
            _billCalcQuery = billCalcQuery;
            _distCalcServ = distCalcServ;
            _productExtraCostServ = productExtraCostServ;
            _taxModelUserService = taxModelUserService;
            _companySourceService = companySourceService;
            _billCalcServ = billCalcServ;
            _dataBaseHelperRepository = dataBaseHelperRepository;
            _cntQuery = new ContractQuery();
            BillCalcsToClose = new List<KeyValuePair<BillingCalculation, Installment>>();
            _billCalcExpressionServ = billCalcExpressionServ;
        }
        #endregion

        #region PUBLIC PROPERTIES
        /// <summary>
        /// Exposes the inherited notifications and notification flag under interface names, so a
        /// caller can inspect the outcome of a run after it returns.
        /// </summary>
        public IReadOnlyCollection<Notification> NotificationsCtx => Notifications;
        public bool HasCtxNotifications => HasNotifications;

        /// <summary>
        /// Pairs of calculation and installment collected while installment lines are built. They
        /// are applied only after the measurement has been added, because UpdateInstallment
        /// receives the saved measurement.
        /// </summary>
        private List<KeyValuePair<BillingCalculation, Installment>> BillCalcsToClose { get; set; }

        #endregion

        #region PUBLIC METHODS
        public void ClearAllNotifications() => ClearNotifications();

        #region ALLOW METHODS (GenericMesurement)


        /// <summary>
        /// Common start of both release paths. It stores the reference period, discards
        /// notifications left by an earlier run, and then throws if either date is not valid, so no
        /// release starts without a reference period.
        /// </summary>
        private void StartProcessToAllow(GuaranteedFilters filters)
        {
            _initialRefDate = filters.StartDate;
            _finalRefDate = filters.EndDate;

            ClearNotifications();

            ValidReferenceDates();
        }

        /// <summary>
        /// Matches a reloaded calculation against the caller's selection for one contract. Document
        /// id, contract, contract line and billing type must all be equal, so the same document
        /// reached through another line or billing type is not picked up.
        /// </summary>
        private bool FoundBillingCalculation(BillingCalculation billCalc, IGrouping<int, BillingCalculation> billCalcGrouped)
            => billCalcGrouped.Any(c => c.DocId.Equals(billCalc.DocId)
                && c.ContractId.Equals(billCalc.ContractId)
                && c.ContractLineId.Equals(billCalc.ContractLineId)
                && c.BillingTypeEnum.Equals(billCalc.BillingTypeEnum));

        /// <summary>
        /// Full release entry point. The caller's calculations serve only as a selection: for each
        /// contract the calculations are queried again with the given filters, and only those
        /// matching the selection are kept, each with its owner distributions attached. All
        /// calculations are loaded and distributed before any document is created, and then the
        /// private overload releases them contract by contract.
        /// </summary>
        public void AllowBilling(
            List<BillingCalculation> billCalculations,
            GuaranteedFilters filters,
            BillingCalcParams billCalcParams,
            BillingFilters billingFilters,
            bool allowSumOfOwnersValuesSmallerThanTotalToRelease)
        {
            SetOnStartProcessDoc("Validando documentos...");
            AllowSumOfOwnersValuesSmallerThanTotalToRelease = allowSumOfOwnersValuesSmallerThanTotalToRelease;
            // The collaborators keep notifications of their own, and GetDistributions copies them
            // into this service after each call. They are emptied first so that errors from an
            // earlier run do not block this one.
            _distQuery.ClearAllNotifications();
            _distCalcServ.ClearAllNotifications();

            StartProcessToAllow(filters);

            #region SERVER DATE
            _serverDate = _dataBaseHelperRepository.GetServerDate();
            #endregion

            #region SETTING NEEDS
            // The setting is read once per run and travels on each release document to order
            // creation.
            Setting setting = ContractOne.DI.Settings.Setting.GetSetting();
            #endregion

            #region COMPANY MODEL NEEDS
            // Company database name of the current connection, which the distribution query uses
            // to build its filters.
            var companyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            #endregion

            #region BILL CALCS
            List<BillingCalculation> billCalcsValid = new List<BillingCalculation>();
            var billCalcsGroupedValid = _billCalcServ.GetValidBillCalcsToAllowAndValid(billCalcsValid);
            var billCalcsGrouped = billCalculations.GroupBy(c => c.ContractId);
            var effectiveDate = billCalcParams.GetEffectiveDate();
            // The calculation expressions are fetched once and reused for every contract's
            // calculation query.
            var billCalcExpressions = _billCalcExpressionServ.GetBillCalcExpression();
            // Progress counters are reset here. DocsQtd then grows by the distribution count of
            // each kept calculation, so it ends as the total number of owner documents for the
            // run; two calculations with 3 and 4 distributions give DocsQtd 7.
            DocsQtd = 0;
            CurrentIndex = 0;

            foreach(var billCalcGrouped in billCalcsGrouped)
            {
                var docTotal = decimal.Zero;
                var firstBillCalcGrouped = billCalcGrouped.FirstOrDefault();
                // The caller's filter object is pointed at the current contract before the query,
                // so after the loop it still holds the id of the last contract processed.
                billingFilters.ContractId = firstBillCalcGrouped.ContractId;

                var billCalcList = _billCalcQuery.GetBillCalculationViewModel(billingFilters, billCalcExpressions, false);

                foreach (var billCalc in billCalcList)
                {
                    if (FoundBillingCalculation(billCalc, billCalcGrouped))
                    {
                        docTotal += billCalc.GetDocTotalToAllow();
                        // Distributions are computed against this calculation's total to release
                        // and appended to its Condominiums list. AllowDistributions later gathers
                        // these lists per contract.
                        billCalc.Condominiums.AddRange(GetDistributions(billingFilters, billCalc, companyDb));
                        billCalcsValid.Add(billCalc);
                        DocsQtd += billCalc.Condominiums.Count;
                    }
                }
            }

            #endregion
            // Closes the validation progress phase; the private overload opens a new phase for the
            // release itself.
            SetOnEndProcessDoc();

            AllowBilling(billCalcsValid, billCalcParams, setting);       
        }

        /// <summary>
        /// Loads the owner distributions for one calculation and splits its total among them. The
        /// filter starts from the billing filters for the calculation's contract line, then is
        /// narrowed to its contract and provision classification. For an extra-cost calculation the
        /// document id selects the extra cost; any other calculation uses 0. Notifications from the
        /// query and from the calculation service are copied into this service, which is how a
        /// distribution problem later blocks the release.
        /// </summary>
        private List<CondominiumDistribution> GetDistributions(BillingFilters billingFilters, BillingCalculation billCalc, string companyDb)
        {
            var distFilters = _distQuery.GetDistributionFilterByBillingFilters(billingFilters, companyDb, billCalc.ContractLineId);
            distFilters.ContractId = billCalc.ContractId;
            distFilters.ClassificationProvisionTypeEnum = billCalc.ClassificationProvisionTypeEnum;
            distFilters.ProductExtraCostId = billCalc.IsCondSourceExtraCost() ? billCalc.DocId : 0;
            var distList = _distQuery.GetDistributions(distFilters);
            distList.ForEach(c => c.SetCalculationIndexBy());
            AddNotifications(_distQuery.NotificationsCtx);
            // The split itself is done by the calculation service, which receives the total to
            // release and the release option.
            _distCalcServ.CalcDistributionValue(distList, billCalc.DocTotalToAllow, AllowSumOfOwnersValuesSmallerThanTotalToRelease);
            AddNotifications(_distCalcServ.NotificationsCtx);
            return distList;
        }

        /// <summary>
        /// Second phase of the full release. If any notification exists at this point, whether from
        /// dates, distributions or calculation parameters, nothing at all is released and the end
        /// event is raised at once. Otherwise every contract goes through AllowDistributions.
        /// </summary>
        private void AllowBilling(List<BillingCalculation> billCalculations, BillingCalcParams billCalcParams, Setting setting)
        {
            SetOnStartProcessDoc("Liberação de documentos...");
            billCalcParams.ValidateCalculationDocDates();

            if (HasNotifications)
            {
                SetOnEndProcessDoc();
                return;
            }

            AllowDistributions(billCalculations, billCalcParams, setting);
            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Releases one contract at a time. A contract that fails validation is skipped, and an
        /// exception during its release becomes a notification keyed by the contract. Because
        /// IsInvalidToAllow tests HasNotifications first, once any contract adds a notification,
        /// every later contract in the same loop is skipped too.
        /// </summary>
        private void AllowDistributions(List<BillingCalculation> billCalculations, BillingCalcParams billCalcParams, Setting setting)
        {
            var billingGroups = billCalculations.GroupBy(c => c.ContractId);

            foreach (var billingGrouped in billingGroups)
            {
                var contractId = billingGrouped.Key;
                var billCalcs = billingGrouped.ToList();
                var contract = _cntQuery.GetContractById(contractId);
                // Business place of the contract's company; it is stored on the release document
                // used by order creation.
                var bplInfo = _companySourceService.GetCompanySourceInfo(contract.CompanyId);
                var dists = new List<CondominiumDistribution>();
                billCalcs.ForEach(c => dists.AddRange(c.Condominiums));

                #region DOCUMENTS INVALID
                // A skipped contract still advances the progress counter by its distribution
                // count, so the bar moves the same distance as if the contract had been released.
                if (IsInvalidToAllow(billCalcs, dists, contract))
                {
                    billCalcs.ForEach(c => CurrentIndex += c.Condominiums.Count);
                    SetOnProcessDoc(_percCalculator.CalcPercentageProcess(CurrentIndex, DocsQtd));

                    continue;
                }
                #endregion

                try
                {
                    #region ALLOW
                    CondominiumDistributionDocToAllow docToAllow;

                    // The measurement, its links and the condominium measurement are written in
                    // one transaction, which is committed only if Complete is reached. A throw
                    // from the checks at the end of AllowCalculationBilling therefore leaves none
                    // of them.
                    using (TransManager tManager = TransManager.GetTrans("default", true))
                    {
                        docToAllow = AllowCalculationBilling(billCalcs, contract, setting, bplInfo.BusinessPlaceId);
                        tManager.Complete();
                    }

                    // Orders are created after that transaction has completed, and each order has
                    // a transaction of its own. A failure here leaves the released measurement and
                    // any earlier orders in place, with the condominium measurement not marked
                    // allowed.
                    CreateMeasurementOrders(docToAllow, billCalcParams);
                    #endregion
                }
                catch (Exception ex)
                {
                    // The key is per contract, so the message shows which contract failed while
                    // the loop continues with the next group.
                    AddNotification($"CONDOMINIUMMSR_BY_CNT{contractId}", ex.Message);
                }
            }
        }

        /// <summary>
        /// Saves the documents of one contract in a fixed order. The measurement is added first so
        /// that its id exists for the installment updates, the measurement links and the
        /// condominium measurement built from it. The negative-total check on owner groups runs
        /// last, but still inside the caller's transaction. QtdDist here counts calculations, not
        /// distributions.
        /// </summary>
        private CondominiumDistributionDocToAllow AllowCalculationBilling(IEnumerable<BillingCalculation> billCalcs, Contract contract, Setting setting, int bplId)
        {
            // Cleared per contract because CreateMeasurement refills it with this contract's
            // installment lines.
            BillCalcsToClose.Clear();
            #region CREATE MEASUREMENT
            var measurement = CreateMeasurement(billCalcs, contract);
            #endregion

            #region SAVE MEASUREMENT AND MSRLINKED
            SaveMeasurement(measurement);
            BillCalcsToClose.ForEach(c => c.Value.UpdateInstallment(measurement, c.Key));
            // Links are saved only after the measurement has its id.
            SaveMeasurementLinkeds(billCalcs, measurement);
            #endregion

            #region CREATE AND SAVE CONDOMINIUM MEASUREMENT
            var condominiumMeasurement = SaveCondominiumMeasurement(measurement);
            #endregion

            #region VALIDATIONS
            ValidValueOfOrderBeforeAdd(condominiumMeasurement);
            #endregion

            return new CondominiumDistributionDocToAllow()
            {
                CondominiumMeasurement = condominiumMeasurement,
                Measurement = measurement,
                Contract = contract,
                QtdDist = billCalcs.Count(),
                Setting = setting,
                BplId = bplId
            };
        }

        /// <summary>
        /// Adds the measurement, then for each line closes the expense period lines and provisions
        /// the sale report the line used. Each line is then marked Unchanged so it is not treated
        /// as new or modified afterwards. Extra costs are billed once all lines are done.
        /// </summary>
        private void SaveMeasurement(Measurement measurement)
        {
            measurement.Add();

            foreach (var line in measurement.Lines)
            {
                _prodExpenseServ.ClosePeriodLines(line.Expenses, line);
                _prodSaleReportServ.Provisione(line); // Realiza o provisionamento no informativo de venda

                line.StateRecord = eState.Unchanged;
            }
            _productExtraCostServ.Bill(measurement.ExtraCosts);
        }

        /// <summary>
        /// Only calculations billed by measurement are linked to the new measurement. The
        /// billing-allowed flag is then set for measurements linked to it, found through the new
        /// measurement's id.
        /// </summary>
        private void SaveMeasurementLinkeds(IEnumerable<BillingCalculation> billCalcs, Measurement measurementDest)
        {
            var msrLineds = billCalcs.Where(c => c.IsBillingByMeasurement());
            _msrLinkedServ.SaveMeasurementLinked(msrLineds, measurementDest);
            _msrLinkedServ.SetMeasurementsBillingAllowed(measurementDest.Id);
        }

        private CondominiumMeasurement SaveCondominiumMeasurement(Measurement measurement)
        {
            // The condominium measurement is built from the saved measurement and then added
            // itself. Its OwnersTemp are the owners that order creation groups.
            var condominiumMeasurement = _condMsrServ.CreateCondominiumMeasurement(measurement);
            condominiumMeasurement.Add();
            return condominiumMeasurement;
        }

        /// <summary>
        /// Creates the sales orders for a released condominium measurement. With centralized
        /// classification, owners are grouped by CardCode, giving one order per business partner;
        /// otherwise they are grouped by undertaking, product and owner. The CardCode key is cast
        /// to object so that both branches yield groups of the same type. Each group's total is
        /// checked before its order is made.
        /// </summary>
        private void CreateMeasurementOrders(CondominiumDistributionDocToAllow docToAllow, BillingCalcParams billCalcParams)
        {
            var condMsr = docToAllow.CondominiumMeasurement;

            var ownerGroup = condMsr.IsClassificationProvisionTypeCentralized() ?
                condMsr.OwnersTemp.GroupBy(c => (object)c.CardCode) : 
                condMsr.OwnersTemp.AsQueryable().GroupBy(GetGroupedCondMsrOwnerToAllowOrderSprayed());

            foreach (var group in ownerGroup)
            {
                var docSbo = GetDistributionDocSboFromGroup(group);
                ValidDocumentTotal(docSbo.DocTotal, docToAllow.Contract.Id);
                CreateMeasurementOrder(docSbo, docToAllow, billCalcParams);
            }

            // Reached only when every group's order succeeded. The state is set to Modified so
            // that Update writes the allowed status.
            condMsr.StateRecord = eState.Modified;
            condMsr.SetAllowed();
            condMsr.Update();
        }

        private void CreateMeasurementOrder(
            CondominiumDistributionDocSbo docSbo,
            CondominiumDistributionDocToAllow docToAllow,
            BillingCalcParams billCalcParams)
        {
            // The order XML is built before the transaction opens and then handed to the order
            // service inside it.
            var xmlConfig = _msrOrderServ.CreateDocumentXmlFile(docSbo, docToAllow, billCalcParams);
            using (TransManager transManager = TransManager.GetTrans("default", true))
            {
                using (ConnTrans conn = new ConnTrans())
                {
                    // Commit or rollback of the connection transaction decides this order's fate.
                    // The rethrow skips transManager.Complete, and the exception travels up to
                    // AllowDistributions.
                    try
                    {
                        CreateMsrOrderAndUpdateMsrOrder(docSbo, docToAllow, billCalcParams, xmlConfig);

                        conn.Commit();
                    }
                    catch (Exception ex)
                    {
                        conn.RollBack();
                        throw ex;
                    }
                    finally
                    {
                        // Runs on success and on failure alike, so the progress bar advances by
                        // this group's owner count even when the order fails.
                        CurrentIndex += docSbo.Owners.Count;
                        SetOnProcessDoc(_percCalculator.CalcPercentageProcess(CurrentIndex, DocsQtd));
                    }
                }

                transManager.Complete();
            }
        }

        /// <summary>
        /// Builds an unsaved measurement for one contract's calculations, dated to the earliest due
        /// date among them. Each calculation contributes one of three things. An extra-cost
        /// calculation adds an extra cost, its DocId being the extra cost. A calculation billed by
        /// measurement adds copies of that measurement's lines. Any other calculation adds one new
        /// line built from its contract line. Min throws on an empty sequence, but callers always
        /// pass a non-empty contract group.
        /// </summary>
        private Measurement CreateMeasurement(IEnumerable<BillingCalculation> billCalcs, Contract contract)
        {
            var comments = "Medição gerada automaticamente para distribuição de condomínio".i18n();
            var measurement = CreateMeasurementAndFillHeader(contract, billCalcs.Min(c => c.DueDate), comments);
            foreach (var billCalc in billCalcs)
            {
                #region EXTRA COST
                if (billCalc.IsCondSourceExtraCost())
                {
                    // For an extra-cost calculation, DocId is the ProductExtraCost key.
                    var prodExtraCost = DBContractOne.GetByKey<ProductExtraCost>(billCalc.DocId);
                    var msrExtraCost = CreateMeasurementExtraCost(billCalc, prodExtraCost);
                    measurement.ExtraCosts.Add(msrExtraCost);
                }
                #endregion
                #region DOCUMENTS INVOICE
                else
                {
                    if (billCalc.IsBillingByMeasurement())
                        AddMeasurementLinesByMeasurementFromCalculation(measurement, billCalc);
                    else
                    {
                        // Here the line is located through ContractLineId; DocId matters only for
                        // installments, further down in CreateMeasurementLineAndFill.
                        var contractLine = _cntQuery.GetContractLineById(billCalc.ContractLineId);
                        var msrLine = CreateMeasurementLineAndFill(billCalc, contract, contractLine, measurement);
                        measurement.Lines.Add(msrLine);
                    }
                }
                #endregion
            }

            // Checked before anything is saved, so a contract whose discounts outweigh its items
            // fails without writing.
            ValidMeasurementLineAndExtraCostTotal(measurement);

            return measurement;
        }

        private Measurement CreateMeasurementAndFillHeader(Contract contract, DateTime dueDate, string comments)
        {
            var measurement = DBContractOne.CreateObject<Measurement>();
            // Change logging is turned off for this generated measurement, as it is for the lines
            // and extra costs this service builds.
            _tableAdapterHelper.DisableLog<Measurement>(measurement);
            measurement.FillByContractHeaderInfo(contract);
            measurement.CreateDate = measurement.DateAdd = _serverDate;
            // These flags make the generated measurement skip the approval sequence, user-field
            // validation and value deduction. It starts approved and allowed for billing, with its
            // source marked as condominium distribution.
            measurement.NotGenerateApprovalSequence = true;
            measurement.SourceEnum = MeasurementSourceEnum.CondominiumDistribution;
            measurement.StatusPurchaseOrderEnum = MeasurementStatusInvoiceEnum.Approved;
            measurement.RmvCalculationTypeEnum = contract.RmvCalculationTypeEnum;
            measurement.DueDate = dueDate;
            measurement.Comments = comments;
            measurement.NotValiUserField = true;
            measurement.NotDeduceValue = true;
            measurement.SetBillingAllowed();
            measurement.ReferenceDateInitial = _initialRefDate.Date;
            measurement.ReferenceDateFinal = _finalRefDate.Date;

            return measurement;
        }

        /// <summary>
        /// Clonar medição via Cálculo de faturamento para a tela de distribuição
        /// </summary>
        /// <param name="measurement">Objeto do tipo de medição</param>
        /// <param name="billCalc">Cálculo de faturamento da medição a ser clonada</param>
        private void AddMeasurementLinesByMeasurementFromCalculation(Measurement measurement, BillingCalculation billCalc)
        {
            // For a calculation billed by measurement, DocId is the source measurement's id.
            var mrsLines = new MeasurementQuerys().GetMrsLinesByMeasurementId(billCalc.DocId);

            foreach (var msrLine in mrsLines)
            {
                var newMsrLine = new MeasurementLine(msrLine);
                _tableAdapterHelper.DisableLog<MeasurementLine>(newMsrLine);
                // Resetting the id, the parent id and the state makes the copy insert as a new
                // line under the new measurement when it is added. MeasurementLineRef keeps the
                // link to the line it was copied from.
                newMsrLine.Id = 0;
                newMsrLine.MeasurementId = 0;
                newMsrLine.StateRecord = eState.New;
                newMsrLine.MeasurementLineSourceEnum = MeasurementLineSourceEnum.MeasurementLineLinked;
                newMsrLine.MeasurementLineRef = msrLine;
                // Copied lines take the calculation's reference period, not the source line's.
                newMsrLine.ReferenceDateInitial = billCalc.ReferenceDateInitial.Date;
                newMsrLine.ReferenceDateFinal = billCalc.ReferenceDateFinal.Date;
                measurement.Lines.Add(newMsrLine);
            }
        }

        /// <summary>
        /// Builds one new measurement line from a contract-line calculation. Contract-line data,
        /// cost centers and warehouse are filled first, then values, expressions and child
        /// collections are copied from the calculation. Installment billing then adjusts the value,
        /// the dates and the discount.
        /// </summary>
        private MeasurementLine CreateMeasurementLineAndFill(BillingCalculation billCalc,
            Contract contract, ContractLine contractLine, Measurement measurement)
        {
            var msrLine = DBContractOne.CreateObject<MeasurementLine>();
            // The gross-up values are computed up front and applied to the line at the end, after
            // the value and dates are final.
            var billCalcProcess = CreateBillCalcProcess(billCalc);
            _tableAdapterHelper.DisableLog<MeasurementLine>(msrLine);
            msrLine.FillByContractLine(contractLine);
            msrLine.FillOcrCode(contract, contractLine);
            msrLine.WhsCode = contractLine.WhsCode;
            msrLine.MeasurementByEnum = MeasurementByEnum.ByValue;
            msrLine.CalculationTypeEnum = contractLine.CalculationTypeEnum;
            // Rounded to two decimals with Math.Round's default midpoint-to-even rule, so 1234.565
            // becomes 1234.56 and 1234.575 becomes 1234.58.
            msrLine.MeasurementValue = Math.Round(billCalc.DocTotal, 2);
            msrLine.NotValiUserField = true;
            msrLine.ProductExpression = billCalc.Expression;
            msrLine.ProductExpressionFinal = billCalc.ExpressionFinal;
            msrLine.SaleRepRangeTypeEnum = billCalc.SaleRepRangeTypeEnum;
            msrLine.SaleReportValueSourceEnum = billCalc.SaleReportValueSourceEnum;
            msrLine.SaleReportValueBase = billCalc.SaleReportValueBase;
            msrLine.SaleRepValueAfterCalc = billCalc.SaleRepValueAfterCalc;
            msrLine.GuaranteedMinimumTypeEnum = billCalc.GuaranteedMinimumTypeEnum;
            msrLine.MeasurementLineSourceEnum = MeasurementLineSourceEnum.ContractLine;
            // Child collections are copied from the calculation. Expenses and sale reports are
            // validated while they are copied, so an expense period that was already billed, or a
            // sale report that is still open, throws and aborts the contract's release.
            msrLine.Expenses.AddRange(CreateMeasurementLineExpenses(billCalc));
            msrLine.ExpressionFields.AddRange(CreateMeasurementExpressionFields(billCalc));
            msrLine.SaleReports.AddRange(CreateMeasurementLineSaleReports(billCalc));
            msrLine.SaleRepRanges.AddRange(CreateMeasurementLineSaleReportRanges(billCalc));
            CreateMsrLineCalculationTypeScript(msrLine, billCalc.BillCalcSript);

            #region INSTALLMENT
            // For installment billing, DocId is the installment id, and the installment must pass
            // ValidStatuToBill. Its reference dates replace the line's only when they are set,
            // that is, when they differ from DateTime.MinValue.
            if (billCalc.IsBillingByInstallment())
            {
                var installment = DBContractOne.GetByKey<Installment>(billCalc.DocId);
                installment.ValidStatuToBill();
                msrLine.MeasurementValue = Math.Round(billCalc.DocTotal, 2);
                msrLine.InstallmentId = installment.Id;
                msrLine.InstallmentDocTotal = installment.DocTotal;
                msrLine.DiscPercentInstallment = installment.DiscPercent;
                if (installment.ReferenceDateInitial != DateTime.MinValue)
                    msrLine.ReferenceDateInitial = installment.ReferenceDateInitial.Date;

                if (installment.ReferenceDateFinal != DateTime.MinValue)
                    msrLine.ReferenceDateFinal = installment.ReferenceDateFinal.Date;

                // The installment's discount is added to the measurement and to the line before
                // either is saved.
                installment.AddDiscountInMeasurement(measurement, msrLine);
                // Queued so the installment can be updated once the measurement has been added and
                // has an id.
                BillCalcsToClose.Add(new KeyValuePair<BillingCalculation, Installment>(billCalc, installment));
            }
            #endregion
            else
            {
                // Lines not tied to an installment take the calculation's reference period as it
                // is.
                msrLine.ReferenceDateInitial = billCalc.ReferenceDateInitial.Date;
                msrLine.ReferenceDateFinal = billCalc.ReferenceDateFinal.Date;
            }

            msrLine.SetGrossUpFields(billCalcProcess);
            billCalc.AllowSumOfOwnersValuesSmallerThanTotalToRelease =
                AllowSumOfOwnersValuesSmallerThanTotalToRelease;
            // The calculation stays attached to the line and carries the release option set just
            // above.
            msrLine.BillingCalculation = billCalc;

            return msrLine;
        }

        /// <summary>
        /// Copies the product extra cost into a measurement extra cost tied to the calculation. A
        /// warehouse is set only when the extra cost has a project code, and it comes from that
        /// project's warehouses through the cache.
        /// </summary>
        public MeasurementExtraCost CreateMeasurementExtraCost(BillingCalculation billCalc, ProductExtraCost prodExtraCost)
        {
            var msrExtraCost = DBContractOne.CreateObject<MeasurementExtraCost>();
            _tableAdapterHelper.DisableLog<MeasurementExtraCost>(msrExtraCost);
            msrExtraCost.ProductExtraCostId = prodExtraCost.Id;
            msrExtraCost.UndertakingId = prodExtraCost.UndertakingId;
            msrExtraCost.UndertakingCode = prodExtraCost.UndertakingCode;
            msrExtraCost.UndertakingName = prodExtraCost.UndertakingName;
            msrExtraCost.ProductId = prodExtraCost.ProductId;
            msrExtraCost.ProductCode = prodExtraCost.ProductCode;
            msrExtraCost.ProductName = prodExtraCost.ProductName;
            msrExtraCost.ItemCode = prodExtraCost.ItemCode;
            msrExtraCost.ItemName = prodExtraCost.ItemName;
            msrExtraCost.MeasureUnitId = prodExtraCost.MeasureUnitId;
            msrExtraCost.DueDate = prodExtraCost.DueDate;
            msrExtraCost.ReferenceDateInitial = prodExtraCost.ReferenceDateInitial;
            msrExtraCost.ReferenceDateFinal = prodExtraCost.ReferenceDateFinal;
            msrExtraCost.DateBilling = prodExtraCost.DateBilling;
            msrExtraCost.Quantity = prodExtraCost.Quantity;
            msrExtraCost.PriceUnit = prodExtraCost.PriceUnit;
            msrExtraCost.LineTotal = prodExtraCost.LineTotal;
            msrExtraCost.UsageId = prodExtraCost.UsageId;
            msrExtraCost.PrjCode = prodExtraCost.PrjCode;
            msrExtraCost.OcrCode = prodExtraCost.OcrCode;
            msrExtraCost.OcrCode2 = prodExtraCost.OcrCode2;
            msrExtraCost.OcrCode3 = prodExtraCost.OcrCode3;
            msrExtraCost.OcrCode4 = prodExtraCost.OcrCode4;
            msrExtraCost.OcrCode5 = prodExtraCost.OcrCode5;
            msrExtraCost.TypeEnum = prodExtraCost.TypeEnum;
            msrExtraCost.BillingCalculation = billCalc;

            if (!string.IsNullOrEmpty(msrExtraCost.PrjCode))
                msrExtraCost.WhsCode = GetWhsCodeBy(msrExtraCost.PrjCode);

            return msrExtraCost;
        }

        /// <summary>
        /// Returns the warehouse for a project: the one marked Default if there is one, otherwise
        /// the first one returned. Warehouses A and B with B as default give B; with no default
        /// they give A. A project with no warehouse throws, which aborts that contract's release.
        /// </summary>
        private string GetWhsCodeBy(string prjCode)
        {
            if (!_undertakingCached.ContainsKey(prjCode))
            {
                var undWhss = DBContractOne.GetAll<UndertakingWarehouse>(
                    new KeyValuePair<string, object>(UndertakingWarehouse.FieldsName.PrjCode, prjCode));

                if (undWhss.IsEmpty())
                    throw new Exception("Não encontrado depósito para o projeto [{0}]".i18n(prjCode));

                var undWhsDefault = undWhss.FirstOrDefault(c => c.Default);
                _undertakingCached.Add(prjCode, undWhsDefault != null ? undWhsDefault.WhsCode : undWhss.First().WhsCode);
            }

            return _undertakingCached[prjCode];
        }

        /// <summary>
        /// Creates one measurement expense per calculation expense. The first expense whose period
        /// line is no longer active throws, which stops the measurement being built.
        /// </summary>
        private List<MeasurementLineExpense> CreateMeasurementLineExpenses(BillingCalculation billCalc)
        {
            var expenses = new List<MeasurementLineExpense>();

            foreach (var expense in billCalc.Expenses)
                expenses.Add(CreateMeasurementExpense(expense));

            return expenses;
        }

        /// <summary>
        /// Copies every expression field of the calculation onto the line, with no check.
        /// </summary>
        private List<MeasurementLineExpressionField> CreateMeasurementExpressionFields(BillingCalculation billCalc)
        {
            var expressionFields = new List<MeasurementLineExpressionField>();

            foreach (var expression in billCalc.Expressions)
                expressionFields.Add(CreateMeasurementExpressionField(expression));

            return expressionFields;
        }

        /// <summary>
        /// Each sale report must already be closed; the first one that is not throws.
        /// </summary>
        private List<MeasurementLineSaleReport> CreateMeasurementLineSaleReports(BillingCalculation billCalc)
        {
            var measurementLineSReports = new List<MeasurementLineSaleReport>();

            foreach (var saleReport in billCalc.Reports)
                measurementLineSReports.Add(CreateMeasurementLineSaleReport(saleReport));

            return measurementLineSReports;
        }

        /// <summary>
        /// Copies the revenue ranges of the calculation one to one, with their values, percents and
        /// effective dates.
        /// </summary>
        private List<MeasurementLineSaleReportRange> CreateMeasurementLineSaleReportRanges(BillingCalculation billCalc)
        {
            var measurementLineSRangeReports = new List<MeasurementLineSaleReportRange>();

            foreach (var billRange in billCalc.ReportRanges)
                measurementLineSRangeReports.Add(CreateMeasurementLineSaleReportRange(billRange));

            return measurementLineSRangeReports;
        }

        /// <summary>
        /// A calculation without a script leaves the line's CalculationTypeScript unset.
        /// </summary>
        private void CreateMsrLineCalculationTypeScript(MeasurementLine msrLine, BillingCalculationScript billCalcScript)
        {
            if (billCalcScript == null)
                return;

            var msrLineScript = DBContractOne.CreateObject<MeasurementLineCalcTypeScript>();
            msrLineScript.CalculationTypeId = billCalcScript.CalculationTypeId;
            msrLineScript.Description = billCalcScript.CalculationTypeDesc;
            msrLineScript.Query = billCalcScript.CalculationTypeQuery;
            msrLineScript.QueryFinal = billCalcScript.CalculationTypeQueryFinal;
            msrLineScript.DocTotal = billCalcScript.DocTotal;
            msrLineScript.BaseValue = billCalcScript.BaseValue;
            msrLine.CalculationTypeScript = msrLineScript;
        }

        private MeasurementLineExpense CreateMeasurementExpense(BillingCalculationExpense expense)
        {
            // Runs before the object is created, so a billed period never produces a measurement
            // expense.
            ValidIfExpenseIsOpen(expense);

            var msrLineExpenses = DBContractOne.CreateObject<MeasurementLineExpense>();
            msrLineExpenses.ExpensePeriodLineId = expense.ProductExpensePeriodLineId;
            msrLineExpenses.PeriodInitial = expense.PeriodInitial;
            msrLineExpenses.PeriodFinal = expense.PeriodFinal;
            msrLineExpenses.Quantity = expense.Quantity;

            return msrLineExpenses;
        }

        private MeasurementLineExpressionField CreateMeasurementExpressionField(BillingCalculationExpression expression)
        {
            var expField = DBContractOne.CreateObject<MeasurementLineExpressionField>();
            expField.DocId = expression.DocId;
            expField.SourceEnum = expression.ExpLineSourceEnum;
            expField.TypeEnum = expression.TypeEnum;
            expField.DocFieldName = expression.DocFieldName;
            expField.DocFieldDescription = expression.DocFieldDescription;
            expField.DocValue = expression.DocValue;
            
            return expField;
        }

        private MeasurementLineSaleReport CreateMeasurementLineSaleReport(BillingCalculationSaleReport saleReport)
        {
            // Runs before the object is created, so a sale report that is not closed never
            // produces a line record.
            ValidIfSaleReportIsClose(saleReport);

            var saleReports = DBContractOne.CreateObject<MeasurementLineSaleReport>();
            saleReports.SaleReportId = saleReport.DocId;
            saleReports.DocTotal = saleReport.DocValue;
            saleReports.TransactionsNumber = saleReport.TransactionsNumber;
            
            return saleReports;
        }

        public MeasurementLineSaleReportRange CreateMeasurementLineSaleReportRange(BillingCalculationSaleReportRange billRange)
        {
            var saleReportRanges = DBContractOne.CreateObject<MeasurementLineSaleReportRange>();
            saleReportRanges.InitialValue = billRange.InitialValue;
            saleReportRanges.EndValue = billRange.EndValue;
            saleReportRanges.RevenueTypeId = billRange.RevenueTypeId;
            saleReportRanges.EffectiveDateInitial = billRange.EffectiveDateInitial;
            saleReportRanges.EffectiveDateFinal = billRange.EffectiveDateFinal;
            saleReportRanges.BaseValue = billRange.BaseValue;
            saleReportRanges.Percent = billRange.Percent;
            saleReportRanges.Total = billRange.Total;
            
            return saleReportRanges;
        }

        #endregion

        #region ALLOW METHODS (PartialMesurement)
        /// <summary>
        /// Creates orders for condominium measurements that already exist, using the distributions
        /// the caller selected rather than recalculating them. A measurement is skipped with a
        /// notification when none of the selected distributions belong to it, or when its status
        /// does not allow further release. An exception while saving ends the whole loop.
        /// </summary>
        public void AllowBillingPartial(List<CondominiumMeasurementPartial> msrPartials, List<CondominiumDistribution> distributions, GuaranteedFilters filters, BillingCalcParams billCalcParams)
        {
            SetOnStartProcessDoc("Liberação de documentos...");
            StartProcessToAllow(filters);

            Setting setting = ContractOne.DI.Settings.Setting.GetSetting();

            // The progress total is fixed from the whole selection up front. CurrentIndex advances
            // only for measurements that are saved, so skipped ones leave their share uncounted
            // until the end event reports 100.
            DocsQtd = distributions.Count;
            CurrentIndex = 0;

            #region SERVER DATE
            _serverDate = _dataBaseHelperRepository.GetServerDate();
            #endregion

            foreach (var msrPartial in msrPartials)
            {
                var distByMsrId = distributions.Where(c => c.CondominiumMeasurementId.Equals(msrPartial.CondominiumMeasurementId)).ToList();
                // Loaded before validation so that its status can be checked.
                var condMsr = DBContractOne.GetByKey<CondominiumMeasurement>(msrPartial.CondominiumMeasurementId, "medição da distribuição");

                if (!IsValidAllowPartialProvision(distByMsrId, msrPartial) || !IsValidCondMeasurement(condMsr))
                    continue;

                var contract = _cntQuery.GetContractById(msrPartial.CondominiumMeasurementContractId);
                var measurement = DBContractOne.GetByKey<Measurement>(msrPartial.CondominiumMeasurementMeasurementId);
                var bplInfo = _companySourceService.GetCompanySourceInfo(measurement.CompanyId);
                // Extra costs are loaded onto the saved measurement before it goes into the
                // release document used by the order service.
                measurement.FillExtraCosts();

                // Unlike the full release, QtdDist here is the number of distributions in the
                // whole selection, not the number of calculations of one contract.
                var docToAllow = new CondominiumDistributionDocToAllow()
                {
                    CondominiumMeasurement = condMsr,
                    Measurement = measurement,
                    Contract = contract,
                    QtdDist = DocsQtd,
                    Setting = setting,
                    BplId = bplInfo.BusinessPlaceId
                };

                SaveCondominiumMeasurementPartial(docToAllow, distByMsrId, billCalcParams);
            }
            
            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Creates every order of one partial measurement in a single transaction. Owners are
        /// rebuilt from the selected distributions and grouped as in the full release, each group
        /// becomes an SAP Documents object and a saved order, and the condominium measurement is
        /// marked allowed last. Any failure rolls back every order of this measurement, whereas in
        /// the full release each order commits on its own.
        /// </summary>
        private void SaveCondominiumMeasurementPartial(CondominiumDistributionDocToAllow docToAllow,
            List<CondominiumDistribution> distributions, BillingCalcParams billCalcParams)
        {
            var ownersByMsr = GetMsrOwnersByDistributions(distributions);

            var ownerGroup = docToAllow.CondominiumMeasurement.IsClassificationProvisionTypeCentralized() ?
                ownersByMsr.GroupBy(c => (object)c.CardCode) :
                ownersByMsr.AsQueryable().GroupBy(GetGroupedCondMsrOwnerToAllowOrderSprayed());

            using (TransManager tManager = TransManager.GetTrans("default", true))
            {
                using (ConnTrans conn = new ConnTrans())
                {
                    try
                    {
                        foreach (var group in ownerGroup)
                        {
                            var docSbo = GetDistributionDocSboFromGroup(group);

                            // Here the order is built as an SAP Documents object inside the
                            // transaction; the full release instead prepares XML before its
                            // transaction opens.
                            var document = _msrOrderServ.CreateDocument(docSbo, docToAllow, billCalcParams);
                            CreateMsrOrderAndUpdateMsrOrder(docSbo, docToAllow, billCalcParams, document);
                            // Progress advances by the number of owners in the group, which
                            // matches DocsQtd since that counts distributions.
                            CurrentIndex += group.ToList().Count;
                            SetOnProcessDoc(_percCalculator.CalcPercentageProcess(CurrentIndex, DocsQtd));
                        }

                        _condMsrServ.SetCondMeasurementAllowed(docToAllow.CondominiumMeasurement);
                        conn.Commit();
                    }
                    catch (Exception ex)
                    {
                        conn.RollBack();
                        throw ex;
                    }
                }

                tManager.Complete();
            }
        }

        /// <summary>
        /// For each distribution, loads the saved owner and its condominium measurement line,
        /// throwing when the line is missing. CardCode and CardName are taken from the
        /// distribution, so centralized grouping follows the distribution's owner code.
        /// </summary>
        private List<CondominiumMeasurementOwner> GetMsrOwnersByDistributions(List<CondominiumDistribution> distributions)
        {
            var ownersMsr = new List<CondominiumMeasurementOwner>();

            foreach (var distribution in distributions)
            {
                var msrOwnerId = distribution.CondominiumMeasurementOwnerId;
                var msrLine = _condMsrLineQuery.GetCondMsrLineByMsrOwnerId(msrOwnerId);
                var msrOwner = DBContractOne.GetByKey<CondominiumMeasurementOwner>(msrOwnerId, "proprietário da distribuição");

                if (msrLine == null)
                    throw new Exception("Linha de medição de distribuição não encontrada");

                msrOwner.CondominiumMeasurementLine = msrLine;
                msrOwner.CardCode = distribution.OwnerCode;
                msrOwner.CardName = distribution.OwnerName;
                ownersMsr.Add(msrOwner);
            }

            return ownersMsr;
        }
        #endregion

        #region CANCEL PROVISION METHODS (Order)
        /// <summary>
        /// Cancels the orders behind the selected rows. Rows are grouped by order id, so an order
        /// listed several times is cancelled once, and progress counts distinct orders: the second
        /// of four reports CalcPercentageProcess(2, 4). An order that is not open gets a
        /// notification, and an exception from a cancel ends the loop before the end event.
        /// </summary>
        public void CancelMeasurementOrders(List<CondominiumMeasurementDocMarketing> viewModels)
        {
            var groupedIds = viewModels.GroupBy(c => c.CondominiumMeasurementOrderId);
            var idsCount = groupedIds.Count();
            var index = 0;
            SetOnStartProcessDoc("Cancelamento de documento");
            foreach (var group in groupedIds)
            {
                index++;
                var viewModel = group.FirstOrDefault();
                var msrOrder = DBContractOne.GetByKey<CondominiumMeasurementOrder>(
                    viewModel.CondominiumMeasurementOrderId, "Pedido da Distribuição");
                
                if (msrOrder.IsOpen())
                    CancelMeasurementOrders(msrOrder);
                else
                    AddNotification("CondominiumMsrOrder", "Pedido da distribuição não está aberto.");
                
                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(index, idsCount));
            }
            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Each cancellation runs in its own transaction, so orders cancelled earlier in the loop
        /// stay cancelled if a later one fails.
        /// </summary>
        private void CancelMeasurementOrders(CondominiumMeasurementOrder msrOrder)
        {
            using (TransManager tManager = TransManager.GetTrans("default", true))
            {
                using (ConnTrans conn = new ConnTrans())
                {
                    try
                    {
                        _condMsrServ.CancelMeasurementOrder(msrOrder);
                        conn.Commit();
                    }
                    catch (Exception ex)
                    {
                        conn.RollBack();
                        throw ex;
                    }
                }

                tManager.Complete();
            }
        }

        #endregion

        #region BILL METHODS
        /// <summary>
        /// Grouping key for turning several orders into invoices: contract, order card code, due
        /// date without time, project, payment group, payment method and company. Two orders that
        /// differ only in the time of their due date fall into the same group.
        /// </summary>
        public Expression<Func<CondominiumMeasurementDocMarketing, object>>
            GetGroupedCondMsrDocMarketingToBillGroup()
            => c => new
            {
                c.ContractId,
                c.CondominiumMeasurementOrderCardCode,
                Date = c.CondominiumMeasurementDueDate.Date,
                c.ContractProjectId,
                c.ContractGroupNum,
                c.ContractPaymentMethod,
                c.CompanyId
            };

        /// <summary>
        /// Bills each selected order into an invoice of its own. Rows are grouped by measurement,
        /// so company, first usage and tax model are read once per measurement and written onto the
        /// shared billCalcParams. Progress counts rows, so the bar reaches its total on the last
        /// row. A closed order gets a notification, while a failing invoice throws out of the loop.
        /// </summary>
        public void Bill(List<CondominiumMeasurementDocMarketing> condMsrViewModels, BillingCalcParams billCalcParams)
        {
            SetOnStartProcessDoc("Faturamento de documentos...");
            var setting = ContractOne.DI.Settings.Setting.GetSetting();
            var msrViewModels = condMsrViewModels.GroupBy(c => c.MeasurementId);

            var msrCount = condMsrViewModels.Count();
            var index = 0;

            foreach (var groups in msrViewModels)
            {
                var msrViewModel = groups.FirstOrDefault();
                var sourceCompany = DBContractOne.GetByKey<CompanySource>(msrViewModel.CompanyId, "Empresa");
                var usageId = this.GetFistUsageByMeasurement(msrViewModel.MeasurementId);
                billCalcParams.TaxModelUser = GetTaxModelUser(msrViewModel.CompanyId, usageId);

                foreach (var docMarketing in groups)
                {
                    index++;

                    if (docMarketing.IsOrderOpen())
                    {
                        // The business place is set per row, since rows of one measurement can go
                        // to separate invoices.
                        billCalcParams.BplId = docMarketing.BusinessPlaceId;
                        AddCondMsrInvoiceAndProvisioneMeasurement(
                            new List<CondominiumMeasurementDocMarketing>() { docMarketing }, billCalcParams, setting, sourceCompany);
                    }
                    else
                        AddNotification("CondominiumMsrOrder", "Pedido da distribuição não está aberto.");

                    SetOnProcessDoc(_percCalculator.CalcPercentageProcess(index, msrCount));
                }
            }
            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Variant that makes one invoice per measurement, and only when every order of that
        /// measurement is open; otherwise the whole measurement gets a single notification.
        /// Progress advances by the group's row count, so groups of 2 and 3 rows report 2 of 5 and
        /// then 5 of 5.
        /// </summary>
        private void BillGroup(List<CondominiumMeasurementDocMarketing> condMsrViewModels, BillingCalcParams billCalcParams)
        {
            SetOnStartProcessDoc("Faturamento de documentos...");
            var setting = ContractOne.DI.Settings.Setting.GetSetting();
            var msrViewModels = condMsrViewModels.GroupBy(c => c.MeasurementId);

            var msrCount = condMsrViewModels.Count();
            var index = 0;

            foreach (var groups in msrViewModels)
            {
                index += groups.Count();
                
                var msrViewModel = groups.FirstOrDefault();
                var sourceCompany = DBContractOne.GetByKey<CompanySource>(msrViewModel.CompanyId, "Empresa");
                var usageId = this.GetFistUsageByMeasurement(msrViewModel.MeasurementId);
                billCalcParams.BplId = msrViewModel.BusinessPlaceId;
                billCalcParams.TaxModelUser = GetTaxModelUser(msrViewModel.CompanyId, usageId);

                if (groups.All(c => c.IsOrderOpen()))
                    AddCondMsrInvoiceAndProvisioneMeasurement(groups.ToList(), billCalcParams, setting, sourceCompany);
                else
                    AddNotification("CondominiumMsrOrder", "Pedido da distribuição não está aberto.");

                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(index, msrCount));
            }
            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Cria a nota da medição de condomínio, fecha os pedidos da medição de condomínio filhas e provisiona a medição mãe
        /// </summary>
        /// <param name="docMarketings">Pedidos da medição de condominío na view para gerar 1 nota fiscal para cada empresa</param>
        /// <param name="billCalcParams">Informações do plano de contas</param>
        /// <param name="setting">Setting do SB1</param>
        /// <param name="companySource">Informações da empresa</param>
        private void AddCondMsrInvoiceAndProvisioneMeasurement(List<CondominiumMeasurementDocMarketing> docMarketings, BillingCalcParams billCalcParams, Setting setting, CompanySource companySource)
        {
            // Invoice creation, measurement provisioning and order closing share one transaction,
            // so a failure leaves none of them.
            using (TransManager tManager = TransManager.GetTrans("default", true))
            {
                using (ConnTrans conn = new ConnTrans())
                {
                    try
                    {
                        var msrInvoice = _msrInvoiceServ.SaveMeasurementInvoice(docMarketings, billCalcParams, setting, companySource);
                        var groupedMeasurementId = docMarketings.GroupBy(c => c.MeasurementId);

                        foreach (var groups in groupedMeasurementId)
                        {
                            var measurement = DBContractOne.GetByKey<Measurement>(groups.Key, "medição");
                            // Each measurement referenced by the rows is provisioned with the
                            // invoice's DocEntry, while each order is closed against the invoice's
                            // Id.
                            SetMeasurementProvisioned(measurement, msrInvoice.DocEntry);

                            foreach (var docMarketing in groups)
                            {
                                var condMsrOrder = DBContractOne.GetByKey<CondominiumMeasurementOrder>(docMarketing.CondominiumMeasurementOrderId);
                                CloseCondMsrOrder(condMsrOrder, msrInvoice.Id);
                            }
                        }

                        conn.Commit();
                    }
                    catch (Exception ex)
                    {
                        conn.RollBack();
                        throw ex;
                    }
                }

                tManager.Complete();
            }
        }

        /// <summary>
        /// Looks up the tax model for the company and the measurement's first usage, and passes it
        /// to AsserUsageIsNotEmpty before returning it.
        /// </summary>
        private TaxModelUser GetTaxModelUser(int companyId, int usageId)
        {
            var taxModelUser = _taxModelUserService.GetTaxModelByUsege(companyId, usageId);

            _taxModelUserService.AsserUsageIsNotEmpty(taxModelUser, companyId);

            return taxModelUser;
        }

        /// <summary>
        /// DocEntry is set before the state changes and the Update that stores them. After the
        /// update, the measurements linked to this one are marked provisioned through its id.
        /// </summary>
        private void SetMeasurementProvisioned(Measurement measurement, int docEntry)
        {
            measurement.DocEntry = docEntry;
            measurement.SetProvisioned();
            measurement.SetInstallmentDocEntry();
            measurement.Update();
            _msrLinkedServ.SetMeasurementsProvisioned(measurement.Id);
        }

        /// <summary>
        /// The invoice id is set on the order first. The owners are then marked provisioned, and
        /// the order is closed, flagged as modified and saved.
        /// </summary>
        private void CloseCondMsrOrder(CondominiumMeasurementOrder condMsrOrder, int msrInvoiceId)
        {
            condMsrOrder.CondominiumMeasurementInvoiceId = msrInvoiceId;
            _condMsrServ.SetOwnersProvisioneds(condMsrOrder);
            condMsrOrder.SetClosed();
            condMsrOrder.SetModifyState();
            condMsrOrder.Update();
        }
        #endregion

        #region CANCEL PROVISION METHODS (Invoice)
        /// <summary>
        /// Follows the same pattern as order cancellation, but groups by invoice id.
        /// cancelOnDocDate is passed unchanged to the cancel service for each invoice.
        /// </summary>
        public void CancelMeasurementInvoices(List<CondominiumMeasurementDocMarketing> viewModels, bool cancelOnDocDate)
        {
            var groupedIds = viewModels.GroupBy(c => c.CondominiumMeasurementInvoiceId);
            var idsCount = groupedIds.Count();
            var index = 0;
            SetOnStartProcessDoc("Cancelamento de documento");
            foreach (var group in groupedIds)
            {
                index++;
                var viewModel = group.FirstOrDefault();
                var msrInvoice = DBContractOne.GetByKey<CondominiumMeasurementInvoice>(
                    viewModel.CondominiumMeasurementInvoiceId, "Nota da Distribuição");
                
                if (msrInvoice.IsOpen())
                    CancelMeasurementInvoices(msrInvoice, cancelOnDocDate);
                else
                    AddNotification("MsrInvoice", "Nota fiscal da distribuição não está aberta.");
                
                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(index, idsCount));
            }
            SetOnEndProcessDoc();
        }

        /// <summary>
        /// One transaction per invoice, so invoices cancelled earlier in the loop stay cancelled if
        /// a later one fails.
        /// </summary>
        private void CancelMeasurementInvoices(CondominiumMeasurementInvoice msrInvoice, bool cancelOnDocDate)
        {
            using (TransManager tManager = TransManager.GetTrans("default", true))
            {
                using (ConnTrans conn = new ConnTrans())
                {
                    try
                    {
                        _condMsrServ.CancelMeasurementInvoice(msrInvoice, cancelOnDocDate);
                        conn.Commit();
                    }
                    catch (Exception ex)
                    {
                        conn.RollBack();
                        throw ex;
                    }
                }

                tManager.Complete();
            }
        }
        #endregion
        #endregion

        #region PRIVATE METHODS
        /// <summary>
        /// Grouping key for orders in the non-centralized case: owners with the same undertaking,
        /// product and owner share one order. The key is an anonymous type, which compares by
        /// value, so grouping through AsQueryable over an in-memory list works as intended. For
        /// example, owner 7 holding units in products 1 and 2 of one undertaking gets two orders.
        /// </summary>
        public Expression<Func<CondominiumMeasurementOwner, object>>
            GetGroupedCondMsrOwnerToAllowOrderSprayed()
            => c => new { c.UndertakingId, c.ProductId, c.OwnerId };

        /// <summary>
        /// Card code and name come from the group's first owner, and the total is the sum of every
        /// owner's DocTotal. Owners of 150.00 and -20.00 give 130.00, which ValidDocumentTotal
        /// accepts. First would throw on an empty group, but GroupBy never yields one.
        /// </summary>
        private CondominiumDistributionDocSbo GetDistributionDocSboFromGroup(IGrouping<object, CondominiumMeasurementOwner> ownerGroup)
        {
            var ownerFirst = ownerGroup.First();

            var docSbo = new CondominiumDistributionDocSbo()
            {
                CardCode = ownerFirst.CardCode,
                CardName = ownerFirst.CardName,
                DocTotal = ownerGroup.Sum(c => c.DocTotal),
                Owners = ownerGroup.ToList()
            };

            return docSbo;
        }

        /// <summary>
        /// Overload used by the partial release with a prepared SAP Documents object. Each owner in
        /// the group gets the saved order id, is marked allowed and is updated.
        /// </summary>
        private void CreateMsrOrderAndUpdateMsrOrder(CondominiumDistributionDocSbo docSbo, CondominiumDistributionDocToAllow docToAllow, BillingCalcParams billCalcParams, Documents document)
        {
            var msrOrderId = _msrOrderServ.SaveMeasurementOrder(docSbo, docToAllow, billCalcParams, document);

            foreach (var owner in docSbo.Owners)
            {
                owner.CondominiumMeasurementOrderId = msrOrderId;
                owner.StateRecord = eState.Modified;
                owner.SetAllowed();
                owner.Update();
            }
        }

        /// <summary>
        /// Overload used by the full release with order XML; the owner updates match those of the
        /// Documents overload.
        /// </summary>
        private void CreateMsrOrderAndUpdateMsrOrder(
            CondominiumDistributionDocSbo docSbo, 
            CondominiumDistributionDocToAllow docToAllow, 
            BillingCalcParams billCalcParams, 
            string documentXml)
        {
            var msrOrderId = _msrOrderServ.SaveMeasurementOrder(docSbo, docToAllow, billCalcParams, documentXml);

            foreach (var owner in docSbo.Owners)
            {
                owner.CondominiumMeasurementOrderId = msrOrderId;
                owner.StateRecord = eState.Modified;
                owner.SetAllowed();
                owner.Update();
            }
        }

        /// <summary>
        /// Reads the UsageId of one line of the measurement with a TOP 1 query. The column is
        /// aliased to TableAdapterInt's IntColumn so the row can be filled into that adapter type.
        /// No ordering is added, so when there are several lines the database decides which one
        /// comes back. A measurement with no lines throws.
        /// </summary>
        private int GetFistUsageByMeasurement(int measurementId)
        {
            var query = DBContractOne.CreateObject<MeasurementLine>();
            
            var sqlQuery = new TableQuery(query, false)
            { Top = 1 };

            sqlQuery.Fields.Add(query.Collumns[MeasurementLine.FieldsName.UsageId]);
            query.Collumns[MeasurementLine.FieldsName.UsageId].Alias = TableAdapterInt.FieldsName.IntColumn;
            sqlQuery.Where.Add(new QueryParam(query.Collumns[MeasurementLine.FieldsName.MeasurementId], measurementId));

            var result = query.FillCollection<TableAdapterInt>(sqlQuery)
                          .FirstOrDefault();

            if (result == null)
                throw new Exception($"Item não encontrato para medição" + $" [{measurementId}]");

            return result.IntColumn;
        }

        private BillingCalculationProcess CreateBillCalcProcess(BillingCalculation billCalc)
        {
            var billCalcProcess = new BillingCalculationProcess();
            // Gross-up values are computed from the calculation and later copied onto the
            // measurement line by SetGrossUpFields.
            billCalcProcess.SetGrossUpValues(billCalc);

            return billCalcProcess;
        }
        /// <summary>
        /// Adiciona notificação se hourver inconsistência no cenário de apuração
        /// </summary>
        /// <param name="billCalc">Cenario de apuração.</param>
        /// <returns>Indica se houve notificação ou não</returns>
        private bool AddNotification(BillingCalculation billCalc)
        {
            // The notification is keyed by the contract line id and carries the calculation's own
            // error message.
            if (billCalc.IsNotValid)
                AddNotification(billCalc.ContractLineId.ToString(), billCalc.ErrorMessage);
            return billCalc.IsNotValid;
        }

        /// <summary>
        /// Adiciona notificações se hourverem inconsistências no cenários de apuração
        /// </summary>
        /// <param name="billCalcs">Lista de cenários de apuração.</param>
        /// <returns>Indica se houve notificação ou não</returns>
        private bool AddNotification(IEnumerable<BillingCalculation> billCalcs)
        {
            // Where is deferred, so the final Any runs the filter over billCalcs again after the
            // notifications have been added.
            var invalidCalcs = billCalcs.Where(c => c.IsNotValid);

            foreach (var calc in invalidCalcs)
                AddNotification(calc);

            return invalidCalcs.Any();
        }

        /// <summary>
        /// Validity is judged by Verify.IsValidDate; each date gets its own message.
        /// </summary>
        private void ValidReferenceDates()
        {
            if (!Verify.IsValidDate(_initialRefDate))
                throw new Exception("Referência inicial não informada");

            if (!Verify.IsValidDate(_finalRefDate))
                throw new Exception("Referência final não informada");
        }

        /// <summary>
        /// Zero is allowed and only a strictly negative total throws; -0.01 fails while 0.00
        /// passes.
        /// </summary>
        private void ValidDocumentTotal(decimal documentTotal, int contractId)
        {
            if (documentTotal < decimal.Zero)
                throw new Exception($"Valor do documento é negativo na liberação do contrato [{contractId}]");
        }

        /// <summary>
        /// Only the non-centralized case is checked here, with the same grouping the orders use
        /// later. A negative group therefore throws inside the release transaction, before any
        /// order exists. Centralized totals are checked per CardCode group in
        /// CreateMeasurementOrders.
        /// </summary>
        private void ValidValueOfOrderBeforeAdd(CondominiumMeasurement condominiumMeasurement)
        {
            if (condominiumMeasurement.IsClassificationProvisionTypeSprayed())
            {
                var ownerGroup = condominiumMeasurement.OwnersTemp.AsQueryable()
                    .GroupBy(GetGroupedCondMsrOwnerToAllowOrderSprayed());

                foreach (var group in ownerGroup)
                {
                    var docTotal = group.Sum(c => c.DocTotal);
                    ValidDocumentTotal(docTotal, condominiumMeasurement.ContractId);
                }
            }
        }

        /// <summary>
        /// Extra costs are added to the measurement total: a DocTotal of 1000 with extra-cost line
        /// totals of -600 and -500 gives -100 and throws.
        /// </summary>
        private void ValidMeasurementLineAndExtraCostTotal(Measurement measurement)
        {
            var extraCostTotal = measurement.ExtraCosts.Sum(c => c.LineTotal);
            var total = measurement.DocTotal + extraCostTotal;

            if (total < decimal.Zero)
                throw new Exception("Somatório das cobranças extras do tipo desconto é superior ao valor dos itens com origem do contrato.");
        }

        /// <summary>
        /// The checks run in order and stop at the first failure because of ||, so a contract that
        /// fails an earlier check never reaches the later ones and adds no further notification. A
        /// notification left by any earlier contract also makes this true.
        /// </summary>
        private bool IsInvalidToAllow(IEnumerable<BillingCalculation> billCalcs, List<CondominiumDistribution> distributions, Contract contractTemp)
        {
            var contractId = contractTemp.Id;
            return HasNotifications ||
                billCalcs.Any(c => c.IsNotValid) ||
                !IsValidAllowProvision(distributions, contractId) ||
                !IsValidClassificationProvisionType(distributions, contractTemp) ||
                !IsValidAllowWithCondSourceExtraCost(billCalcs, contractId);
        }

        /// <summary>
        /// A condominium measurement for which IsStatusPartialAllowedProvisioned is false cannot
        /// receive more orders. It gets a notification keyed by its id, and the message names its
        /// measurement.
        /// </summary>
        private bool IsValidCondMeasurement(CondominiumMeasurement condMeasurement)
        {
            if (!condMeasurement.IsStatusPartialAllowedProvisioned())
            {
                AddNotification($"CONDOMINIUM_MSR_ID_{condMeasurement.Id}",
                    $"Medição de condomínio referente a medição Nº [{condMeasurement.MeasurementId}] não está pendente de liberação/provisionamento.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// A contract with no distributions has nothing to split among owners, so it is reported
        /// under its contract key.
        /// </summary>
        private bool IsValidAllowProvision(List<CondominiumDistribution> distsByContract, int contractId)
        {
            if (distsByContract.IsEmpty())
            {
                AddNotification($"CONDOMINIUMMSR_BY_CNT{contractId}",
                    $"Não foram encontrados produtos/proprietários para o processo de distribuição referente ao contrato [{contractId}].");
                return false;
            }

            return true;
        }

        /// <summary>
        /// A contract whose selected calculations are all extra costs is rejected; a single
        /// contract-line or measurement calculation among them is enough to pass.
        /// </summary>
        private bool IsValidAllowWithCondSourceExtraCost(IEnumerable<BillingCalculation> billCalcs, int contractId)
        {
            if (billCalcs.All(c => c.IsCondSourceExtraCost()))
            {
                AddNotification($"CONDOMINIUMMSR_BY_CNT{contractId}",
                    $"Contrato [{contractId}] só possui itens do tipo cobrança extra para liberação");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The key uses the condominium measurement id, while the message names its contract.
        /// </summary>
        private bool IsValidAllowPartialProvision(List<CondominiumDistribution> distsByCondMsr,
            CondominiumMeasurementPartial msrPartial)
        {
            if (distsByCondMsr.IsEmpty())
            {
                AddNotification($"CONDOMINIUMMSR_PARTIAL_CNT{msrPartial.CondominiumMeasurementId}",
                    $"Não foram encontrados produtos/proprietários para o processo de distribuição parcial referente ao contrato [{msrPartial.CondominiumMeasurementContractId}].");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The provision type is read again for the contract's classification, and every
        /// distribution must carry that same type. If the classification changed after the
        /// distributions were listed, the contract is blocked until they are listed again.
        /// </summary>
        private bool IsValidClassificationProvisionType(List<CondominiumDistribution> distributions, Contract contract)
        {
            var classProvType = _distQuery.GetAndValidClassificationProvisionType(contract.Id, contract.ClassificationId);

            if (!distributions.All(c => c.ClassificationProvisionTypeEnum.Equals(classProvType)))
            {
                AddNotification($"ClassificationProvisionType_CNT_{contract.Id}",
                    $"{Classification.FieldsDescription.ClassificationProvisionType} vinculado ao contrato não corresponde ao tipo de faturamento da distribuição.\nPor favor, liste o(s) contrato(s) novamente.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// When both dates are missing, one combined message is thrown; otherwise each missing date
        /// gets its own message. DateTime.MinValue counts as a missing date.
        /// </summary>
        private void ValidDates(DateTime effDateInitial, DateTime effDateFinal)
        {
            if (DateTime.MinValue.Equals(effDateInitial) && DateTime.MinValue.Equals(effDateFinal))
                throw new Exception($"Datas para liberação não informadas. É necessário informar datas para liberação em processo de distribuição.");

            if (DateTime.MinValue.Equals(effDateInitial))
                throw new Exception($"Data inicial para liberação não informada. É necessário informar datas para liberação em processo de distribuição.");

            if (DateTime.MinValue.Equals(effDateFinal))
                throw new Exception($"Data final para liberação não informada. É necessário informar datas para liberação em processo de distribuição.");
        }

        /// <summary>
        /// An expense period line that is no longer active has already been billed, so the message
        /// names its period, contract and quantity.
        /// </summary>
        private void ValidIfExpenseIsOpen(BillingCalculationExpense expense)
        {
            if (!_prodExpenseServ.IsExpensePeriodLineActive(expense.ProductExpensePeriodLineId))
                throw new Exception(
                    "Não foi possível realizar faturamento calculado.\n" +
                    $"A medição da despesa referente ao período [{expense.Period}] para o contrato [{expense.ContractId}] e quantidade [{expense.Quantity}] já foi faturada.");
        }

        /// <summary>
        /// A sale report must have the status Closed before it can be billed.
        /// </summary>
        private void ValidIfSaleReportIsClose(BillingCalculationSaleReport saleReport)
        {
            if (!_prodSaleReportServ.IsStatus(saleReport.DocId, ProductSaleReportStatusEnum.Closed))
                throw new Exception(
                    "Não foi possível realizar faturamento calculado. Informativo de venda não está encerrado.");
        }
        /// <summary>
        /// The start event always carries 0 percent along with the caller's description.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar));
        }

        /// <summary>
        /// The end event always carries 100 percent, so the bar shows complete even when some
        /// documents were skipped.
        /// </summary>
        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar));
        }

        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar, ""));
        }
        #endregion
    }
}
