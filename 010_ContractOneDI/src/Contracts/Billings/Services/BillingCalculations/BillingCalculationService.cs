/*
 * Releases pending billing calculations into saved measurements, either one calculation at a time
 * or one measurement per contract group, inside database transactions. AllowBillingGroupOrSimple
 * is the main entry: it stores the filter's reference dates in fields, splits calculations by the
 * partner's release type, then runs the simple path before the grouped path. Measurement,
 * installment and calculation billing types take separate routes. Calculation billing builds a
 * measurement, plus an owner measurement when owner guaranteeds or a negotiation exist, saves it,
 * closes expenses, sale reports and apportionments, and updates the measurements it references.
 * Invalid calculations become notifications and are skipped, closed-period checks throw and roll
 * back, and progress is reported through three events.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ContractOne.Common.Helpers;
using ContractOne.Common.Notifications;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Measurements.MeasurementLineExpApps;
using ContractOne.DI.Contracts.Measurements.ViewModels;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Sbo;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments.Services;
using ContractOne.DI.Undertakings.Products.ProductExpenses.Services;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using Obberel.DI;
using static ContractOne.Common.Localizations.LanguageExtension;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments;

#endregion

namespace ContractOne.DI.Contracts.Billings.Services.BillingCalculations;

/// <summary>
/// Keeps notifications through NotificationContext and run state in fields: the reference dates and
/// BillCalcsToClose are overwritten by each release run. Collaborators given to the constructor are
/// stored in fields, while the contract, measurement, additive and partner queries are created here
/// with new.
/// </summary>
public class BillingCalculationService(
    ISettingService settingService,
    IBillingCalculationQuery billCalcQuery,
    IPercentageCalculator percCalculator,
    ITableAdapterHelper tableAdapterHelper,
    IProductExpenseService prodExpenseServ,
    IProductSaleReportService prodSaleReportServ,
    IBillCalcGuaranteedService billCalcGuaranteedServ,
    IBillCalcGuaranteedMinimumService billCalcGuaranteedMinimumServ,
    IExpenseApportionmentService expApportionmentServ,
    IExpenseApportionmentItemLineService expAppItemLineServ,
    IDataBaseHelperRepository dataBaseHelperRepository) : NotificationContext, IBillingCalculationService, IProcess
{
    #region Attributes

    private ISettingService _settingService = settingService;
    private IPercentageCalculator _percCalculator = percCalculator;
    private ITableAdapterHelper _tableAdapterHelper = tableAdapterHelper;
    private IBillingCalculationQuery _billCalcQuery = billCalcQuery;
    private IProductExpenseService _prodExpenseServ = prodExpenseServ;
    private IProductSaleReportService _prodSaleReportServ = prodSaleReportServ;
    private IExpenseApportionmentService _expApportionmentServ = expApportionmentServ;
    private IExpenseApportionmentItemLineService _expAppItemLineServ = expAppItemLineServ;
    private IBillCalcGuaranteedService _billCalcGuaranteedServ = billCalcGuaranteedServ;
    private IBillCalcGuaranteedMinimumService _billCalcGuaranteedMinimumServ = billCalcGuaranteedMinimumServ;
    private IDataBaseHelperRepository _dataBaseHelperRepository = dataBaseHelperRepository;

    /// <summary>
    /// Each instance creates its own query and service objects here; they are used for reads during
    /// the release and for additive validation.
    /// </summary>
    private readonly ContractQuery _cntQuery = new();
    private readonly MeasurementQuerys _msrQuery = new();
    private readonly ContractAdditiveQueryService _additiveQueryServ = new();
    private readonly BusinessPartnerService _busPartnerServ = new();

    /// <summary>
    /// Reference period copied from the filters by AllowBillingGroupOrSimple and stamped on every
    /// measurement header built later. Calls that enter through AllowBilling or AllowBillGoup
    /// directly reuse whatever the last run stored, or DateTime.MinValue if none ran.
    /// </summary>
    private DateTime _initialRefDate;
    private DateTime _finalRefDate;

    #endregion

    #region Events

    /// <summary>
    /// Raised with a percentage after each calculation or group; the start and end events below are
    /// raised with 0 and 100.
    /// </summary>
    public event OnProcessDocumentsHandle? OnProcessDoc;

    public event OnProcessDocumentsHandle? OnStartProcessDoc;

    public event OnProcessDocumentsHandle? OnEndProcessDoc;

    #endregion

    /// <summary>
    /// Exposes this service's notifications so callers can show them after a run; only
    /// AllowBillingGroupOrSimple clears them.
    /// </summary>
    public IReadOnlyCollection<Notification> NotificationsCtx => Notifications;

    public bool HasCtxNotifications => HasNotifications;

    /// <summary>
    /// Pairs of calculation and loaded installment collected while grouped measurement lines are
    /// built. AllowCalculationBillingGrouped clears it first and, after saving, updates each
    /// installment with the saved measurement.
    /// </summary>
    private List<KeyValuePair<BillingCalculation, Installment>> BillCalcsToClose { get; set; } = new();

    #region IBillingCalculationService

    /// <summary>
    /// Keeps every calculation of a contract unless all of that contract's calculations are
    /// extra-cost ones, so an extra charge is only released together with at least one other item.
    /// Example: contract 3 with two extra-cost calcs is dropped; contract 4 with one extra-cost and
    /// one regular calc keeps both. Contracts appear in the order their first calc appears in the
    /// input.
    /// </summary>
    public List<BillingCalculation> GetValidBillCalcsToAllow(List<BillingCalculation> billCalcs)
    {
        var billCalcsValid = new List<BillingCalculation>();

        var billCalcsByContract = billCalcs.GroupBy(c => c.ContractId);
        foreach (var billCalcByCntr in billCalcsByContract)
            if (!billCalcByCntr.All(c =>
                    c.IsCondSourceExtraCost()))
                billCalcsValid.AddRange(billCalcByCntr);

        return billCalcsValid;
    }

    /// <summary>
    /// Same filter as GetValidBillCalcsToAllow, but each rejected contract also adds one
    /// notification under the key ExtraCost naming the first calc's contract id and card code.
    /// FirstOrDefault finds a calc here because GroupBy yields no empty groups.
    /// </summary>
    public List<BillingCalculation> GetValidBillCalcsToAllowAndValid(List<BillingCalculation> billCalcs)
    {
        var billCalcsValid = new List<BillingCalculation>();

        var billCalcsByContract = billCalcs.GroupBy(c => c.ContractId);
        foreach (var billCalcByCntr in billCalcsByContract)
            if (billCalcByCntr.All(c =>
                    c.IsCondSourceExtraCost()))
            {
                var billCalcInvalid = billCalcByCntr.FirstOrDefault();
                AddNotification("ExtraCost",
                    i18n("É necessário liberar ao menos um item do contrato ao liberar cobrança extra{0}", Environment.NewLine) +
                    i18n("Contrato [{0}]-[{1}]", billCalcInvalid.ContractId, billCalcInvalid.CardCode));
            }
            else
            {
                billCalcsValid.AddRange(billCalcByCntr);
            }

        return billCalcsValid;
    }

    /// <summary>
    /// When the list holds any report-type calculation, every negative-balance calculation is set
    /// to wait for sales-order release; otherwise their flag is set to false, overwriting an
    /// earlier true. Calcs without ChargeNegativeBalance are untouched. Example: [report calc,
    /// negative calc] sets the negative calc to true; [negative calc] alone sets it to false.
    /// </summary>
    public void SetShouldWaitingAllowSalesOrder(List<BillingCalculation> billCalcsByContract)
    {
        var shouldWatingAllowSalesOrder =
            billCalcsByContract.Any(c => c.IsCalculationTypeReport());

        var billCalcsNegatives = billCalcsByContract.Where(c => c.ChargeNegativeBalance);
        foreach (var billCalcNegative in billCalcsNegatives)
            billCalcNegative.ShouldWaitingAllowSalesOrder = shouldWatingAllowSalesOrder;
    }

    public void AllowBillingGroupOrSimple(List<BillingCalculation> billCalculations, BillingCalcParams billCalcParams,
        GuaranteedFilters filters)
    {
        // Stored before anything else because ValidReferenceDates and every measurement header
        // built later read these fields.
        _initialRefDate = filters.StartDate;
        _finalRefDate = filters.EndDate;

        var setting = _settingService.GetSetting();
        var billCalcsToGrouped = new List<BillingCalculation>();
        var billCalcsToSimple = new List<BillingCalculation>();
        var servBilling = new ServiceBilling {Setting = setting};

        // Runs before ClearNotifications and before any event, so a missing reference date throws
        // with nothing started; the check only applies when some calc bills by calculation.
        ValidReferenceDates(billCalculations);
        servBilling.RestartCountErrorTottal();
        billCalcParams.SetCalculationDatesInServiceBilling(servBilling, billCalcParams);
        ClearNotifications();
        // Report-type calcs start each run valid with no message, so an error flagged in an
        // earlier run does not block them; other calcs keep their IsNotValid state and are skipped
        // later when it is set.
        billCalculations.Where(c => c.IsCalculationTypeReport()).ToList()
            .ForEach(c =>
            {
                c.IsNotValid = false;
                c.ErrorMessage = string.Empty;
            });

        // The split phase shows no progress bar; its end event closes it before the release phases
        // open their own.
        SetOnStartProcessDoc(i18n("Aguarde..."), false);
        FillBillCalculationsGroupedOrSimple(billCalculations, billCalcsToGrouped, billCalcsToSimple,
            billCalcParams.AllowGroup, setting);
        SetOnEndProcessDoc();

        // Simple calcs are released before grouped ones, and each phase returns at once on an
        // empty list. The end event after both closes the progress display.
        AllowBilling(billCalcsToSimple, servBilling, filters);
        AllowBillGoup(billCalcsToGrouped, servBilling, filters);
        SetOnEndProcessDoc();
    }

    /// <summary>
    /// Releases calcs one by one, contract by contract. qtdDocs counts all calcs and docIndex
    /// carries across contracts, so progress runs once over the whole list: with 4 calcs over 2
    /// contracts, the second contract continues at index 3. The server date is read once and shared
    /// by every measurement of the run.
    /// </summary>
    public void AllowBilling(List<BillingCalculation> billCalculations, ServiceBilling servBilling,
        GuaranteedFilters filters)
    {
        if (!billCalculations.Any()) return;

        SetOnStartProcessDoc(i18n("Liberação de Documentos..."), true);

        var billCalcsByContract = billCalculations.GroupBy(c => c.ContractId);
        var qtdDocs = billCalculations.Count();
        var docIndex = 0;
        var serverDate = _dataBaseHelperRepository.GetServerDate();
        foreach (var billCalcByContract in billCalcsByContract)
        {
            var contractId = billCalcByContract.FirstOrDefault().ContractId;
            // Additive validation runs per contract before anything is saved for it; an exception
            // from it stops the whole loop.
            _additiveQueryServ.ValidAdditiveMultipleAdjustmentOrPartnerChange(contractId);
            // Contracts with any sale-report-value or installment-minimum calc use the grouping
            // overload, which gathers sale reports and guaranteeds first; all other contracts use
            // the list overload.
            if (billCalcByContract.Any(c => c.IsCalculationValueSaleReport()) ||
                billCalcByContract.Any(c => c.IsInstallmentMinimumValue()))
                docIndex = AllowBillingCalculation(billCalcByContract, servBilling, qtdDocs, docIndex, filters, serverDate);
            else
                docIndex = AllowBillingCalculation(billCalcByContract.ToList(), servBilling, qtdDocs, docIndex,
                    filters, serverDate);
        }

        SetOnEndProcessDoc();
    }

    /// <summary>
    /// Releases one grouped measurement per group built by GetGroupedBillCalcToBilling, so a
    /// group's calcs share one measurement and one transaction.
    /// </summary>
    public void AllowBillGoup(List<BillingCalculation> billCalculations, ServiceBilling servBilling,
        GuaranteedFilters filters)
    {
        if (!billCalculations.Any()) return;

        SetOnStartProcessDoc(i18n("Liberação Agrupada"), true);

        var billCalcsByContract = GetGroupedBillCalcToBilling(billCalculations, servBilling.Setting);
        // OrderBy on a bool puts false first, so groups whose calcs are all guaranteed run before
        // groups holding any non-guaranteed calc. OrderBy is stable, so groups keep their relative
        // order on each side.
        var groups = billCalcsByContract.OrderBy(group => group.Any(billCalc =>
            !billCalc.Guaranteed));
            
        var qtdGroups = billCalcsByContract.Count();
        var groupIdx = 0;
        foreach (var group in groups)
        {
            groupIdx++;
            // A group is skipped whole if any calc other than the sale-report-value and
            // installment-minimum ones is already invalid; those two kinds get their validity
            // decided while the grouped measurement is built. Each invalid calc adds its own
            // notification.
            if (AddNotification(group.Where(c => !c.IsCalculationValueSaleReport() && !c.IsInstallmentMinimumValue()))) continue;

            AllowBillGoup(group, servBilling, filters);
            SetOnProcessDoc(_percCalculator.CalcPercentageProcess(groupIdx, qtdGroups));
        }

        SetOnEndProcessDoc();
    }

    #endregion

    #region Allow Group

    /// <summary>
    /// Assigns the release sequence over this contract's calcs, then releases them in that order.
    /// Invalid calcs add a notification and are skipped but still advance docIndex, so progress
    /// keeps moving; the updated index is returned for the next contract.
    /// </summary>
    private int AllowBillingCalculation(List<BillingCalculation> billCalculations, ServiceBilling servBilling,
        int qtdDocs, int docIndex, GuaranteedFilters filters, DateTime serverDate)
    {
        SetSequenceToAllow(billCalculations.ToList());
        foreach (var billCalc in billCalculations.OrderBy(c => c.SeqToAllow))
        {
            docIndex++;
            if (AddNotification(billCalc)) continue;

            AllowCalculation(billCalc, servBilling, filters, serverDate);
            SetOnProcessDoc(_percCalculator.CalcPercentageProcess(docIndex, qtdDocs));
        }

        return docIndex;
    }

    /// <summary>
    /// Variant for contracts with sale-report or minimum-value calcs. The shared filters object is
    /// rewritten with this contract's id and its by-item flag, which later helpers read. When
    /// reports are per contract rather than per item, the sale reports are fetched once here from
    /// the first calc and reused for every sale-report calc of the contract.
    /// </summary>
    private int AllowBillingCalculation(IGrouping<int, BillingCalculation> billCalcGrouped, ServiceBilling servBilling,
        int qtdDocs, int docIndex, GuaranteedFilters filters, DateTime serverDate)
    {
        var saleReports = new List<BillingCalculationSaleReport>();
        var guaranteeds = new List<BillingCalculationGuaranteed>();
        var firstBillCalc = billCalcGrouped.FirstOrDefault();
        var contractId = firstBillCalc.ContractId;
        var isSaleReportTypeByItem = firstBillCalc.IsSaleReportTypeByItem();

        filters.ContractId = contractId;
        filters.IsSaleReportByItem = isSaleReportTypeByItem;
        if (!isSaleReportTypeByItem)
            saleReports.AddRange(_billCalcQuery.GetSaleReportsToBilling(firstBillCalc));

        SetSequenceToAllow(billCalcGrouped.ToList());
        foreach (var billCalc in billCalcGrouped.OrderBy(c => c.SeqToAllow))
        {
            docIndex++;
            // Sale-report and minimum-value calcs ask their guaranteed service to attach data and
            // are skipped when that service holds notifications; any other calc is skipped only
            // when already marked invalid.
            if (billCalc.IsCalculationValueSaleReport())
            {
                AddSaleReportsAndGuaranteeds(billCalc, saleReports, filters);
                if (_billCalcGuaranteedServ.HasCtxNotifications) continue;
            }
            else if (billCalc.IsInstallmentMinimumValue())
            {
                AddGuaranteedMinimum(billCalc, filters);
                if (_billCalcGuaranteedMinimumServ.HasCtxNotifications) continue;
            }
            else
            {
                if (AddNotification(billCalc)) continue;
            }

            AllowCalculation(billCalc, servBilling, filters, serverDate);
            SetOnProcessDoc(_percCalculator.CalcPercentageProcess(docIndex, qtdDocs));
        }

        return docIndex;
    }

    /// <summary>
    /// Each of the three steps returns early unless the calc has its billing type (measurement,
    /// installment or calculation); they run in this order.
    /// </summary>
    private void AllowCalculation(BillingCalculation billCalc, ServiceBilling servBilling, GuaranteedFilters filters,
        DateTime serverDate)
    {
        AllowMeasurementBilling(billCalc, servBilling.Setting, servBilling);
        AllowInstallmentBilling(billCalc, servBilling.Setting, servBilling, filters);
        AllowCalculationBilling(billCalc, servBilling.Setting, servBilling, filters, serverDate);
    }

    /// <summary>
    /// Loads the measurement named by DocId, attaches the shared ServiceBilling and releases it as
    /// a one-item list.
    /// </summary>
    private void AllowMeasurementBilling(BillingCalculation billCalc, Setting setting, ServiceBilling servBilling)
    {
        if (!billCalc.IsBillingByMeasurement()) return;

        var msr = _msrQuery.GetMeasurementById(billCalc.DocId);
        msr.ServiceBillingToProcess = servBilling;
        msr.AllowBilling(new List<IAllowableToBilling> {msr}, setting, false);
    }

    /// <summary>
    /// Loads the installment by DocId and lets ValidStatuToBill reject it before anything is
    /// attached. The gross-up values, the wait-for-sales-order flag and the calc's minimum
    /// guaranteeds are copied onto the installment, which then releases itself with the shared
    /// ServiceBilling.
    /// </summary>
    private void AllowInstallmentBilling(BillingCalculation billCalc, Setting setting, ServiceBilling servBilling,
        GuaranteedFilters filters)
    {
        if (!billCalc.IsBillingByInstallment()) return;

        var inst = DBContractOne.GetByKey<Installment>(billCalc.DocId);
        inst.ValidStatuToBill();

        var billCalcProcess = CreateBillCalcProcess(billCalc);
        inst.ShouldWaitingAllowSalesOrder = billCalc.ShouldWaitingAllowSalesOrder;
        inst.GuaranteedsMinimum.AddRange(CreateMeasurementLineGuaranteedsMinimum(billCalc));

        inst.ServiceBillingToProcess = servBilling;
        inst.AllowBilling(setting, billCalcProcess);
    }

    /// <summary>
    /// On this path the calc already bills by calculation, so IgnoreBilling reduces to a zero
    /// DocTotal on a non-report calc: a total of 0 on a report calc still runs, while a total of 0
    /// on any other calc returns without opening a transaction.
    /// </summary>
    private void AllowCalculationBilling(BillingCalculation billCalc, Setting setting, ServiceBilling servBilling,
        GuaranteedFilters filters, DateTime serverDate)
    {
        if (!billCalc.IsBillingByCalculation() || IgnoreBilling(billCalc)) return;

        // trans.Complete is reached only on the success path; the early return and the rethrow
        // both leave the scopes after rolling back the connection transaction.
        using (var trans = TransManager.GetTrans())
        {
            using (var transConnection = new ConnTrans())
            {
                try
                {
                    var contract = _cntQuery.GetContractById(billCalc.ContractId);
                    var contractLine = _cntQuery.GetContractLineById(billCalc.ContractLineId);
                    // The owner measurement is saved first because it writes the saved owner line
                    // ids back into the calc's owner guaranteeds and negotiation, which
                    // CreateMeasurement then copies into the customer line.
                    AllowCalculationBillingToOwner(billCalc, contract, servBilling, serverDate);
                    var msr = CreateMeasurement(contract, billCalc, contractLine, filters, serverDate);
                    // CreateMeasurement can mark the calc invalid, for example a spreadsheet calc
                    // with no expenses; the owner measurement saved above is rolled back with the
                    // rest.
                    if (billCalc.IsNotValid)
                    {
                        transConnection.RollBack();
                        return;
                    }

                    // Marked allowed before saving so the stored status is already released.
                    // Apportionments are created only when the sales order is allowed or not
                    // needed.
                    msr.SetBillingAllowed();
                    SaveMeasurement(msr);

                    if (msr.IsSalesOrderAllowedOrNone())
                        servBilling.CreateMeasurementApprortionments(msr, contract, contractLine, serverDate);

                    // Report-type calcs then push owner guaranteed values into the measurements
                    // they reference and release those waiting for a sales order.
                    if (billCalc.IsCalculationTypeReport())
                        UpdateMeasurementFromGuaranteedNegative(msr.Lines.ToList(), servBilling, serverDate);

                    transConnection.Commit();
                }
                catch (Exception e)
                {
                    // Any exception, including the closed-period checks thrown while lines are
                    // built, rolls back the connection transaction and propagates, stopping the
                    // remaining calcs of the run.
                    transConnection.RollBack();
                    throw e;
                }
            }

            trans.Complete();
        }
    }

    /// <summary>
    /// Releases one group. Measurement-type calcs are loaded and released together through the
    /// first measurement, which receives the whole list; calculation and installment calcs become
    /// one grouped measurement. Additive validation for the contract runs before either.
    /// </summary>
    private void AllowBillGoup(IGrouping<object, BillingCalculation> billCalcGrouped, ServiceBilling servBilling,
        GuaranteedFilters filters)
    {
        var firstBillCalc = billCalcGrouped.FirstOrDefault();
        var contract = _cntQuery.GetContractById(firstBillCalc.ContractId);
        var measurementToBilling = billCalcGrouped.Where(c => c.IsBillingByMeasurement());
        var billingByCalculation = billCalcGrouped.Where(c => c.IsBillingByCalculation() || c.IsBillingByInstallment());
        filters.ContractId = firstBillCalc.ContractId;

        _additiveQueryServ.ValidAdditiveMultipleAdjustmentOrPartnerChange(firstBillCalc.ContractId);

        var measurements = GetMeasurementsByBillCalc(measurementToBilling);
        if (measurements.Any())
        {
            var msr = measurements.FirstOrDefault();
            msr.ServiceBillingToProcess = servBilling;
            msr.AllowBilling(measurements, servBilling.Setting, false);
        }

        if (billingByCalculation.Any())
            AllowCalculationBillingGrouped(billingByCalculation, servBilling, contract, filters);
    }

    #endregion
    
    #region Measurements

    /// <summary>
    /// Builds the list for grouped measurement release: each calc's measurement is loaded by DocId,
    /// given that Id, read again with GetByKey and added in input order.
    /// </summary>
    private List<Measurement> GetMeasurementsByBillCalc(IEnumerable<BillingCalculation> billCalcs)
    {
        var measurements = new List<Measurement>();
        foreach (var calc in billCalcs)
        {
            var msr = _msrQuery.GetMeasurementById(calc.DocId);
            msr.Id = calc.DocId;
            msr.GetByKey();
            measurements.Add(msr);
        }

        return measurements;
    }

    private void AllowCalculationBillingGrouped(IEnumerable<BillingCalculation> billCalcs, ServiceBilling servBilling,
        Contract contract, GuaranteedFilters filters)
    {
        // One calc rejected by IgnoreBilling skips the whole group, not just that calc.
        if (IgnoreBilling(billCalcs.ToList())) return;

        // The grouped measurement, the owner measurements, the installment updates and the
        // apportionments share one transaction, so an invalid calc or an exception rolls back the
        // entire group.
        using (var trans = TransManager.GetTrans())
        {
            using (var transConnection = new ConnTrans())
            {
                try
                {
                    // Cleared first because CreateMeasurementGrouped refills it with this group's
                    // installment calcs; without this, pairs from an earlier group would also be
                    // passed to UpdateInstallment.
                    BillCalcsToClose.Clear();
                    var serverDate = _dataBaseHelperRepository.GetServerDate();
                    var msr = CreateMeasurementGrouped(billCalcs, contract, filters, servBilling, serverDate);
                    if (billCalcs.Any(c => c.IsNotValid))
                    {
                        transConnection.RollBack();
                        return;
                    }

                    // Guaranteed status and the ServiceBilling are set before saving;
                    // SetMsrLineRefIdFromMeasurementGrouped runs after, once the lines have ids.
                    msr.SetGuaranteedStatusGuaranteedFromMeasurementGrouped();
                    msr.ServiceBillingToProcess = servBilling;
                    msr.SetBillingAllowed();
                    SaveMeasurement(msr);

                    msr.SetMsrLineRefIdFromMeasurementGrouped();
                    // Installments are updated only after SaveMeasurement so they receive the
                    // measurement with its saved ids.
                    BillCalcsToClose.ForEach(c => c.Value.UpdateInstallment(msr, c.Key));

                    if (msr.IsSalesOrderAllowedOrNone())
                        servBilling.CreateMeasurementApprortionmentsGroup(contract, msr, serverDate);
                    if (billCalcs.Any(c => c.IsCalculationTypeReport()))
                        UpdateMeasurementFromGuaranteedNegative(msr.Lines.ToList(), servBilling, serverDate);

                    transConnection.Commit();
                }
                catch (Exception e)
                {
                    transConnection.RollBack();
                    throw e;
                }
            }

            trans.Complete();
        }
    }

    /// <summary>
    /// Groups by contract and, when the setting asks for it, by due day as well. The time of day is
    /// dropped, so calcs due at 09:00 and 17:00 on the same day share a group while different days
    /// give separate measurements. Anonymous-type keys compare by value, so equal contract and date
    /// land in one group.
    /// </summary>
    private IEnumerable<IGrouping<object, BillingCalculation>> GetGroupedBillCalcToBilling(
        IEnumerable<BillingCalculation> billCalcsToBilling, Setting setting)
    {
        if (setting.ConsiderDueDateOnReleaseInstGroup)
            return billCalcsToBilling.GroupBy(c => new
            {
                c.ContractId,
                DueDate = new DateTime(c.DueDate.Year, c.DueDate.Month, c.DueDate.Day)
            });

        return billCalcsToBilling.GroupBy(c => new {c.ContractId});
    }

    /// <summary>
    /// Proceeds when the calc has owner guaranteeds, or when it is an expression calc whose
    /// negotiation should produce an owner measurement. The owner measurement and its
    /// apportionments are saved inside the caller's transaction, and its ids are copied back for
    /// the customer measurement.
    /// </summary>
    private void AllowCalculationBillingToOwner(BillingCalculation billCalc, Contract contract, ServiceBilling servBilling,
        DateTime serverDate)
    {
        if (!billCalc.GuarannteedsOwner.Any() &&
            (!billCalc.IsCalculationTypeExpression() || !billCalc.GenerateMsrToOwnerFromNegotiation())) return;
        
        var msrOwner = CreateMeasurementToOwner(contract, billCalc, serverDate);
        msrOwner.ServiceBillingToProcess = servBilling;
        msrOwner.SetBillingAllowed();
        SaveMeasurement(msrOwner);
        servBilling.CreateMeasurementApprortionmentsGroup(contract, msrOwner, serverDate);
        SetLineReferences(billCalc, msrOwner);
    }

    /// <summary>
    /// Writes each saved owner line id into the owner guaranteed it was built from; these are the
    /// same objects held in the calc's GuarannteedsOwner, so the owner guaranteed lines created
    /// next carry the id. The negotiation takes the measurement id and its first line id.
    /// </summary>
    private void SetLineReferences(BillingCalculation billCalc, Measurement measurement)
    {
        foreach (var msrLine in measurement.Lines)
            if (msrLine.GuaranteedOwnerRef != null)
                msrLine.GuaranteedOwnerRef.MeasurementLineOwnerId = msrLine.Id;

        if (billCalc.BillCalcNegotiation != null)
        {
            billCalc.BillCalcNegotiation.MeasurementToOwnerId = measurement.Id;
            billCalc.BillCalcNegotiation.MeasurementLineToOwnerId = measurement.Lines.FirstOrDefault().Id;
        }
    }

    /// <summary>
    /// After the insert, each line closes its expense period lines, provisions sale reports and
    /// expense apportionments, then saves its owner data and calculation script. Finally every line
    /// is set back to None, so no line stays marked for insert once the save is done.
    /// </summary>
    private void SaveMeasurement(Measurement measurement)
    {
        var added = measurement.Lines.Where(c => eState.Add.Equals(c.StateRecord)).ToList();
        measurement.Add();
        // Add leaves each line saved (None); the lines it added are new again for the owner negotiation and script below.
        added.ForEach(c => c.StateRecord = eState.Add);
        foreach (var msrLine in measurement.Lines)
        {
            _prodExpenseServ.ClosePeriodLines(msrLine.Expenses, msrLine);
            _prodSaleReportServ.Provisione(msrLine);
            _expApportionmentServ.Provision(msrLine);
            msrLine.SaveMeasurementOwner();
            msrLine.SaveCalculationTypeScript();
        }

        measurement.Lines.ToList().ForEach(c => c.StateRecord = eState.None);
    }

    #endregion

    #region Factories

    /// <summary>
    /// Builds an unsaved header from the contract with its log disabled. Created and added dates
    /// take the database server date, the source is billing, NotGenerateApprovalSequence,
    /// NotValiUserField and NotDeduceValue are set, and SetPendingOrPreliminaryInvoice picks the
    /// invoice status. The reference dates come from this run's fields, cut to the day.
    /// </summary>
    private Measurement CreateMeasurementAndFillHeader(Contract contract, DateTime dueDate, string comments,
        DateTime serverDate)
    {
        var msr = DBContractOne.CreateObject<Measurement>();

        _tableAdapterHelper.DisableLog(msr);

        msr.FillByContractHeaderInfo(contract);
        msr.CreateDate = msr.DateAdd = serverDate;
        msr.NotGenerateApprovalSequence = true;
        msr.SourceEnum = MeasurementSourceEnum.Faturamento;
        msr.RmvCalculationTypeEnum = contract.RmvCalculationTypeEnum;
        msr.DueDate = dueDate;
        msr.Comments = comments;
        msr.NotValiUserField = true;
        msr.NotDeduceValue = true;
        msr.SetPendingOrPreliminaryInvoice();
        msr.ReferenceDateInitial = _initialRefDate.Date;
        msr.ReferenceDateFinal = _finalRefDate.Date;

        return msr;
    }

    /// <summary>
    /// Builds one customer line from a calc, copying its value, expressions, sale-report figures
    /// and every child collection. Math.Round with two decimals rounds halves to even: 10.125
    /// becomes 10.12 and 10.135 becomes 10.14. The child factories throw when an expense period is
    /// already billed or a sale report or apportionment is not closed.
    /// </summary>
    private MeasurementLine CreateMeasurementLineAndFill(BillingCalculation billCalc, Contract contract,
        ContractLine contractLine, Measurement measurement, GuaranteedFilters filters)
    {
        var msrLine = DBContractOne.CreateObject<MeasurementLine>();
        var billCalcProcess = CreateBillCalcProcess(billCalc);

        _tableAdapterHelper.DisableLog(msrLine);
        msrLine.FillByContractLine(contractLine);
        msrLine.FillOcrCode(contract, contractLine);
        msrLine.WhsCode = contractLine.WhsCode;
        msrLine.MeasurementByEnum = MeasurementByEnum.ByValue;
        msrLine.CalculationTypeEnum = contractLine.CalculationTypeEnum;
        msrLine.MeasurementValue = Math.Round(billCalc.DocTotal, 2);
        msrLine.NotValiUserField = true;
        msrLine.ProductExpression = billCalc.Expression;
        msrLine.ProductExpressionFinal = billCalc.ExpressionFinal;
        msrLine.SaleRepRangeTypeEnum = billCalc.SaleRepRangeTypeEnum;
        msrLine.SaleReportValueSourceEnum = billCalc.SaleReportValueSourceEnum;
        msrLine.SaleReportValueBase = billCalc.SaleReportValueBase;
        msrLine.SaleRepValueAfterCalc = billCalc.SaleRepValueAfterCalc;
        msrLine.GuaranteedMinimumTypeEnum = billCalc.GuaranteedMinimumTypeEnum;
        msrLine.Expenses.AddRange(CreateMeasurementLineExpenses(billCalc));
        msrLine.ExpressionFields.AddRange(CreateMeasurementExpressionFields(billCalc));
        msrLine.SaleReports.AddRange(CreateMeasurementLineSaleReports(billCalc));
        msrLine.SaleRepRanges.AddRange(CreateMeasurementLineSaleReportRanges(billCalc));
        msrLine.Guaranteeds.AddRange(CreateMeasurementLineGuaranteeds(billCalc));
        msrLine.Guaranteeds.AddRange(CreateMeasurementLineGuaranteedsOwner(billCalc));
        msrLine.ExpApportionments.AddRange(CreateMeasurementLineExpApps(billCalc));
        CreateMsrLineNegotiation(msrLine, billCalc.BillCalcNegotiation);
        CreateMsrLineCalculationTypeScript(msrLine, billCalc.BillCalcSript);

        // Installment calcs also link the installment, add its minimum guaranteeds and its
        // discount to the measurement, take the installment's reference period instead of the
        // calc's, and are queued in BillCalcsToClose.
        if (billCalc.IsBillingByInstallment())
        {
            var install = DBContractOne.GetByKey<Installment>(billCalc.DocId);
            install.ValidStatuToBill();

            msrLine.MeasurementValue = Math.Round(billCalc.DocTotal, 2);
            msrLine.InstallmentId = install.Id;
            msrLine.InstallmentDocTotal = install.DocTotal;
            msrLine.Guaranteeds.AddRange(CreateMeasurementLineGuaranteedsMinimum(billCalc));
            msrLine.DiscPercentInstallment = install.DiscPercent;
            install.AddDiscountInMeasurement(measurement, msrLine);
            msrLine.SetReferenceInitialAndFinal(install.ReferenceDateInitial, install.ReferenceDateFinal);
            BillCalcsToClose.Add(new KeyValuePair<BillingCalculation, Installment>(billCalc, install));
        }
        else
        {
            msrLine.SetReferenceInitialAndFinal(billCalc.ReferenceDateInitial, billCalc.ReferenceDateFinal);
        }

        msrLine.SetGrossUpFields(billCalcProcess);
        
        // Installment-minimum calcs mark the referenced lines as linked to the minimum value;
        // every other calc marks them guaranteed.
        if (billCalc.IsInstallmentMinimumValue())
            msrLine.SetMeasurementLineRefGuaranteedMinimumStatus(GuaranteedMinimumStatusEnum.LinkedAtCalculationMinimumValue);
        else
            msrLine.SetMeasurementLineRefGuaranteedStatus(GuaranteedStatusEnum.Guaranteed);

        // Runs last: a spreadsheet calc without expenses is flagged invalid here and its
        // notification added, and callers check IsNotValid after building.
        AddExpenseNotification(billCalc);

        return msrLine;
    }

    /// <summary>
    /// Builds an owner line from one owner guaranteed: a plain value line with no calculation type
    /// or sale-report data and guaranteed status. GuaranteedOwnerRef keeps the source object so
    /// SetLineReferences can write the saved line id back into it. The guaranteed discount is
    /// applied only when the contract line bills by contract.
    /// </summary>
    private MeasurementLine CreateMeasurementLineAndFill(BillingCalculationGuaranteedOwner guaranteedOwner,
        Contract contract, ContractLine contractLine, Measurement measurement)
    {
        var msrLine = DBContractOne.CreateObject<MeasurementLine>();

        _tableAdapterHelper.DisableLog(msrLine);
        msrLine.FillByContractLine(contractLine);
        msrLine.FillOcrCode(contract, contractLine);
        msrLine.WhsCode = contractLine.WhsCode;
        msrLine.MeasurementByEnum = MeasurementByEnum.ByValue;
        msrLine.CalculationTypeEnum = CalculationTypeEnum.None;
        msrLine.MeasurementValue = Math.Round(guaranteedOwner.MeasurementValue, 2);
        msrLine.NotValiUserField = true;
        msrLine.SaleRepRangeTypeEnum = SaleRepRangeTypeEnum.None;
        msrLine.SaleReportValueSourceEnum = SaleReportValueSourceEnum.None;
        msrLine.SaleReportValueBase = decimal.Zero;
        msrLine.SaleRepValueAfterCalc = decimal.Zero;
        msrLine.MeasurementByEnum = MeasurementByEnum.ByValue;
        msrLine.BillingTypeEnum = BillingTypeEnum.Calculation;
        msrLine.GuaranteedStatusEnum = GuaranteedStatusEnum.Guaranteed;
        msrLine.GuaranteedOwnerRef = guaranteedOwner;
        
        if (contractLine.IsBillingByContract())
            measurement.AddDiscountFromInstallment(msrLine, guaranteedOwner.MeasurementDiscount);

        return msrLine;
    }

    /// <summary>
    /// Plain value line for the owner's negotiated amount, rounded to two decimals; no guaranteed
    /// or discount is attached.
    /// </summary>
    private MeasurementLine CreateMeasurementLineAndFill(decimal measurementValue, Contract contract,
        ContractLine contractLine)
    {
        var msrLine = DBContractOne.CreateObject<MeasurementLine>();

        _tableAdapterHelper.DisableLog(msrLine);
        msrLine.FillByContractLine(contractLine);
        msrLine.FillOcrCode(contract, contractLine);
        msrLine.WhsCode = contractLine.WhsCode;
        msrLine.MeasurementByEnum = MeasurementByEnum.ByValue;
        msrLine.CalculationTypeEnum = CalculationTypeEnum.None;
        msrLine.MeasurementValue = Math.Round(measurementValue, 2);
        msrLine.NotValiUserField = true;
        msrLine.SaleRepRangeTypeEnum = SaleRepRangeTypeEnum.None;
        msrLine.SaleReportValueSourceEnum = SaleReportValueSourceEnum.None;
        msrLine.SaleReportValueBase = decimal.Zero;
        msrLine.SaleRepValueAfterCalc = decimal.Zero;
        msrLine.MeasurementByEnum = MeasurementByEnum.ByValue;
        msrLine.BillingTypeEnum = BillingTypeEnum.Calculation;

        return msrLine;
    }

    /// <summary>
    /// One measurement expense per calc expense, in order; each is checked open first, so one
    /// billed period stops the build with an exception.
    /// </summary>
    private List<MeasurementLineExpense> CreateMeasurementLineExpenses(BillingCalculation billCalc)
    {
        var msrExpenses = new List<MeasurementLineExpense>();

        foreach (var expense in billCalc.Expenses) msrExpenses.Add(CreateMeasurementExpense(expense));

        return msrExpenses;
    }

    /// <summary>
    /// One expression field per calc expression, copying source, type, field name, description and
    /// value.
    /// </summary>
    private List<MeasurementLineExpressionField> CreateMeasurementExpressionFields(BillingCalculation billCalc)
    {
        var msrExpFields = new List<MeasurementLineExpressionField>();

        foreach (var expression in billCalc.Expressions)
        {
            msrExpFields.Add(CreateMeasurementExpressionField(expression));
        }
            

        return msrExpFields;
    }

    /// <summary>
    /// One sale-report line per calc report, each required to be closed before it is copied.
    /// </summary>
    private List<MeasurementLineSaleReport> CreateMeasurementLineSaleReports(BillingCalculation billCalc)
    {
        var msrSaleReports = new List<MeasurementLineSaleReport>();

        foreach (var saleReport in billCalc.Reports) msrSaleReports.Add(CreateMeasurementLineSaleReport(saleReport));

        return msrSaleReports;
    }

    private List<MeasurementLineSaleReportRange> CreateMeasurementLineSaleReportRanges(
        BillingCalculation billCalc)
    {
        var msrSaleReportRange = new List<MeasurementLineSaleReportRange>();

        foreach (var reportRange in billCalc.ReportRanges)
            msrSaleReportRange.Add(CreateMeasurementLineSaleReportRange(reportRange));

        return msrSaleReportRange;
    }

    /// <summary>
    /// Customer guaranteeds; the owner and minimum-value lists below go through their own factory
    /// overloads, which set the matching guaranteed type.
    /// </summary>
    private List<MeasurementLineGuaranteed> CreateMeasurementLineGuaranteeds(BillingCalculation billCalc)
    {
        var msrGuaranteeds = new List<MeasurementLineGuaranteed>();

        foreach (var guaranteed in billCalc.Guarannteeds)
            msrGuaranteeds.Add(CreateMeasurementLineGuaranteed(guaranteed));

        return msrGuaranteeds;
    }

    private List<MeasurementLineGuaranteed> CreateMeasurementLineGuaranteedsOwner(BillingCalculation billCalc)
    {
        var msrGuaranteeds = new List<MeasurementLineGuaranteed>();

        foreach (var guaranteedOwner in billCalc.GuarannteedsOwner)
            msrGuaranteeds.Add(CreateMeasurementLineGuaranteed(guaranteedOwner));

        return msrGuaranteeds;
    }

    private List<MeasurementLineGuaranteed> CreateMeasurementLineGuaranteedsMinimum(BillingCalculation billCalc)
    {
        var msrGuaranteedsMinimum = new List<MeasurementLineGuaranteed>();

        foreach (var guaranteedMinimum in billCalc.GuaranteedsMinimum)
            msrGuaranteedsMinimum.Add(CreateMeasurementLineGuaranteedMinimum(guaranteedMinimum));

        return msrGuaranteedsMinimum;
    }

    /// <summary>
    /// Rows sharing an ExpAppId become one apportionment; CreateMeasurementLineExpApp nests their
    /// items and lines.
    /// </summary>
    private List<MeasurementLineExpApp> CreateMeasurementLineExpApps(BillingCalculation billCalc)
    {
        var msrLineExpApps = new List<MeasurementLineExpApp>();
        var expApps = billCalc.ExpApportionments.GroupBy(c => c.ExpAppId);
        foreach (var expApp in expApps)
            msrLineExpApps.Add(CreateMeasurementLineExpApp(expApp));

        return msrLineExpApps;
    }

    /// <summary>
    /// A null negotiation adds nothing. The owner ids copied here are filled only when
    /// SetLineReferences ran for this calc before the line was built.
    /// </summary>
    private void CreateMsrLineNegotiation(MeasurementLine msrLine,
        BillingCalculationNegotiation? billCalcOwner)
    {
        if (billCalcOwner == null) return;

        var msrLineNegotiation = DBContractOne.CreateObject<MeasurementLineNegotiation>();
        msrLineNegotiation.MeasurementToOwnerId = billCalcOwner.MeasurementToOwnerId;
        msrLineNegotiation.MeasurementLineToOwnerId = billCalcOwner.MeasurementLineToOwnerId;
        msrLineNegotiation.BaseValue = billCalcOwner.BaseValue;
        msrLineNegotiation.NegotiatedValue = billCalcOwner.NegotiatedValue;
        msrLineNegotiation.NegotiationTypeEnum = billCalcOwner.NegotiationTypeEnum;
        msrLineNegotiation.DocTotalToOwner = billCalcOwner.DocTotalToOwner;

        msrLine.MeasurementNegotiation = msrLineNegotiation;
    }

    /// <summary>
    /// A null script leaves the line without one; SaveMeasurement stores it through
    /// SaveCalculationTypeScript.
    /// </summary>
    private void CreateMsrLineCalculationTypeScript(MeasurementLine msrLine,
        BillingCalculationScript? billCalcScript)
    {
        if (billCalcScript == null) return;

        var msrLineScript = DBContractOne.CreateObject<MeasurementLineCalcTypeScript>();
        msrLineScript.CalculationTypeId = billCalcScript.CalculationTypeId;
        msrLineScript.Description = billCalcScript.CalculationTypeDesc;
        msrLineScript.Query = billCalcScript.CalculationTypeQuery;
        msrLineScript.QueryFinal = billCalcScript.CalculationTypeQueryFinal;
        msrLineScript.DocTotal = billCalcScript.DocTotal;
        msrLineScript.BaseValue = billCalcScript.BaseValue;

        msrLine.CalculationTypeScript = msrLineScript;
    }

    /// <summary>
    /// Throws before creating anything when the expense period line is no longer active, naming
    /// period, contract and quantity in the message.
    /// </summary>
    private MeasurementLineExpense CreateMeasurementExpense(BillingCalculationExpense expense)
    {
        ValidIfExpenseIsOpen(expense);

        var msrExpense = DBContractOne.CreateObject<MeasurementLineExpense>();
        msrExpense.ExpensePeriodLineId = expense.ProductExpensePeriodLineId;
        msrExpense.PeriodInitial = expense.PeriodInitial;
        msrExpense.PeriodFinal = expense.PeriodFinal;
        msrExpense.Quantity = expense.Quantity;

        return msrExpense;
    }

    private MeasurementLineExpressionField CreateMeasurementExpressionField(
        BillingCalculationExpression expression)
    {
        var expressionField = DBContractOne.CreateObject<MeasurementLineExpressionField>();
        expressionField.DocId = expression.DocId;
        expressionField.SourceEnum = expression.ExpLineSourceEnum;
        expressionField.TypeEnum = expression.TypeEnum;
        expressionField.DocFieldName = expression.DocFieldName;
        expressionField.DocFieldDescription = expression.DocFieldDescription;
        expressionField.DocValue = expression.DocValue;

        return expressionField;
    }

    /// <summary>
    /// Only closed sale reports may be billed; the report's DocValue becomes the line's DocTotal.
    /// </summary>
    private MeasurementLineSaleReport CreateMeasurementLineSaleReport(BillingCalculationSaleReport saleReport)
    {
        ValidIfSaleReportIsClose(saleReport);

        var msrLineSaleReport = DBContractOne.CreateObject<MeasurementLineSaleReport>();
        msrLineSaleReport.SaleReportId = saleReport.DocId;
        msrLineSaleReport.DocTotal = saleReport.DocValue;
        msrLineSaleReport.TransactionsNumber = saleReport.TransactionsNumber;

        return msrLineSaleReport;
    }

    /// <summary>
    /// Copies one revenue range as is: value limits, revenue type, effective dates, base, percent
    /// and total.
    /// </summary>
    public MeasurementLineSaleReportRange CreateMeasurementLineSaleReportRange(
        BillingCalculationSaleReportRange billRange)
    {
        var msrLineSaleReportRange = DBContractOne.CreateObject<MeasurementLineSaleReportRange>();

        msrLineSaleReportRange.InitialValue = billRange.InitialValue;
        msrLineSaleReportRange.EndValue = billRange.EndValue;
        msrLineSaleReportRange.RevenueTypeId = billRange.RevenueTypeId;
        msrLineSaleReportRange.EffectiveDateInitial = billRange.EffectiveDateInitial;
        msrLineSaleReportRange.EffectiveDateFinal = billRange.EffectiveDateFinal;
        msrLineSaleReportRange.BaseValue = billRange.BaseValue;
        msrLineSaleReportRange.Percent = billRange.Percent;
        msrLineSaleReportRange.Total = billRange.Total;

        return msrLineSaleReportRange;
    }

    /// <summary>
    /// Customer guaranteed with no minimum type; sequence and reference ids come from the calc's
    /// guaranteed.
    /// </summary>
    private MeasurementLineGuaranteed CreateMeasurementLineGuaranteed(
        BillingCalculationGuaranteed guaranteed)
    {
        var guaranteedLine = DBContractOne.CreateObject<MeasurementLineGuaranteed>();
        guaranteedLine.MeasurementLineRefId = guaranteed.MeasurementLineId;
        guaranteedLine.MeasurementDiscount = guaranteed.MeasurementDiscount;
        guaranteedLine.MeasurementBaseValue = guaranteed.MeasurementBaseValue;
        guaranteedLine.MeasurementBaseTotal = guaranteed.MeasurementBaseTotal;
        guaranteedLine.MeasurementValue = guaranteed.MeasurementValue;
        guaranteedLine.Sequence = guaranteed.GuaranteedSeq;
        guaranteedLine.FromMeasurementGrouped = guaranteed.FromMeasurementGrouped;
        guaranteedLine.ContractLineRefId = guaranteed.ContractLineId;
        guaranteedLine.TypeEnum = GuaranteedTypeEnum.Customer;
        guaranteedLine.GuaranteedMinimumTypeEnum = GuaranteedMinimumTypeEnum.None;

        return guaranteedLine;
    }

    /// <summary>
    /// Owner version: the same fields plus MeasurementLineRefOwnerId, which holds the saved owner
    /// line id when SetLineReferences ran first.
    /// </summary>
    private MeasurementLineGuaranteed CreateMeasurementLineGuaranteed(
        BillingCalculationGuaranteedOwner guaranteedOwner)
    {
        var guaranteedOwnerLine = DBContractOne.CreateObject<MeasurementLineGuaranteed>();
        guaranteedOwnerLine.MeasurementLineRefId = guaranteedOwner.MeasurementLineId;
        guaranteedOwnerLine.MeasurementDiscount = guaranteedOwner.MeasurementDiscount;
        guaranteedOwnerLine.MeasurementBaseValue = guaranteedOwner.MeasurementBaseValue;
        guaranteedOwnerLine.MeasurementBaseTotal = guaranteedOwner.MeasurementBaseTotal;
        guaranteedOwnerLine.MeasurementValue = guaranteedOwner.MeasurementValue;
        guaranteedOwnerLine.Sequence = guaranteedOwner.GuaranteedSeq;
        guaranteedOwnerLine.FromMeasurementGrouped = guaranteedOwner.FromMeasurementGrouped;
        guaranteedOwnerLine.ContractLineRefId = guaranteedOwner.ContractLineId;
        guaranteedOwnerLine.TypeEnum = GuaranteedTypeEnum.Owner;
        guaranteedOwnerLine.MeasurementLineRefOwnerId = guaranteedOwner.MeasurementLineOwnerId;
        guaranteedOwnerLine.GuaranteedMinimumTypeEnum = GuaranteedMinimumTypeEnum.None;

        return guaranteedOwnerLine;
    }

    /// <summary>
    /// Minimum-value version: customer type with the MinimumValue minimum type.
    /// </summary>
    private MeasurementLineGuaranteed CreateMeasurementLineGuaranteedMinimum(
        BillingCalculationGuaranteedMinimum guaranteedMinimum)
    {
        var guaranteedOwnerLine = DBContractOne.CreateObject<MeasurementLineGuaranteed>();
        guaranteedOwnerLine.MeasurementLineRefId = guaranteedMinimum.MeasurementLineId;
        guaranteedOwnerLine.MeasurementDiscount = guaranteedMinimum.MeasurementDiscount;
        guaranteedOwnerLine.MeasurementBaseValue = guaranteedMinimum.MeasurementBaseValue;
        guaranteedOwnerLine.MeasurementBaseTotal = guaranteedMinimum.MeasurementBaseTotal;
        guaranteedOwnerLine.MeasurementValue = guaranteedMinimum.MeasurementValue;
        guaranteedOwnerLine.Sequence = guaranteedMinimum.GuaranteedSeq;
        guaranteedOwnerLine.FromMeasurementGrouped = guaranteedMinimum.FromMeasurementGrouped;
        guaranteedOwnerLine.ContractLineRefId = guaranteedMinimum.ContractLineId;
        guaranteedOwnerLine.TypeEnum = GuaranteedTypeEnum.Customer;
        guaranteedOwnerLine.GuaranteedMinimumTypeEnum = GuaranteedMinimumTypeEnum.MinimumValue;

        return guaranteedOwnerLine;
    }

    /// <summary>
    /// Turns flat rows into a three-level tree: the apportionment from the first row, one item per
    /// AppItemId with code, name and transfer total from that item's first row, and one line per
    /// row. Example: rows (app 5, item 1, line a), (5, 1, b), (5, 2, c) give one apportionment with
    /// item 1 holding lines a and b and item 2 holding c. Every row's item line must be closed, or
    /// it throws.
    /// </summary>
    private MeasurementLineExpApp CreateMeasurementLineExpApp(
        IGrouping<int, BillingCalculationExpApp> expApps)
    {
        var firstExpApp = expApps.FirstOrDefault();
        var measureExpApp = DBContractOne.CreateObject<MeasurementLineExpApp>();
        measureExpApp.ExpApportionmentId = firstExpApp.ExpAppId;
        measureExpApp.PeriodInitial = firstExpApp.ExpAppPeriodInitial;
        measureExpApp.PeriodFinal = firstExpApp.ExpAppPeriodFinal;

        var grouped = expApps.GroupBy(c => c.AppItemId);
        foreach (var expAppItem in grouped)
        {
            var firstItem = expAppItem.FirstOrDefault();
            var lineExpAppItem = DBContractOne.CreateObject<MeasurementLineExpAppItem>();
            lineExpAppItem.ItemCode = firstItem.AppItemCode;
            lineExpAppItem.ItemName = firstItem.AppItemName;
            lineExpAppItem.TransferTotal = firstItem.AppItemTransferTotal;

            foreach (var expApp in expAppItem)
            {
                ValidIfExpApportionmentIsClose(expApp);
                var expAppItemLine = DBContractOne.CreateObject<MeasurementLineExpAppItemLine>();
                expAppItemLine.ExpAppItemLineId = expApp.ItemLineId;
                expAppItemLine.TransferPercent = expApp.ItemLineTransferPercent;
                expAppItemLine.TransferValue = expApp.ItemLineTransferValue;
                lineExpAppItem.Lines.Add(expAppItemLine);
            }

            measureExpApp.Items.Add(lineExpAppItem);
        }

        return measureExpApp;
    }

    /// <summary>
    /// Single-calc measurement: header due on the calc's due date with one line. It waits for
    /// sales-order release when the calc's flag is set, as SetShouldWaitingAllowSalesOrder does for
    /// negative-balance calcs.
    /// </summary>
    private Measurement CreateMeasurement(Contract contract, BillingCalculation billCalc,
        ContractLine contractLine, GuaranteedFilters filters, DateTime serverDate)
    {
        var comments = i18n("Medição gerada automaticamente para faturamento calculado");
        var msr = CreateMeasurementAndFillHeader(contract, billCalc.DueDate, comments, serverDate);
        var msrLine = CreateMeasurementLineAndFill(billCalc, contract, contractLine, msr, filters);

        if (billCalc.ShouldWaitingAllowSalesOrder) msr.SetWaitingAllowSalesOrder();

        msr.Lines.Add(msrLine);

        return msr;
    }

    private Measurement CreateMeasurementGrouped(IEnumerable<BillingCalculation> billCalcs, Contract contract,
        GuaranteedFilters filters, ServiceBilling servBilling, DateTime serverDate)
    {
        var comments = i18n("Medição gerada automaticamente para faturamento calculado agrupado");
        // Due date is the earliest in the group: calcs due on the 5th and the 20th give the 5th.
        // The by-item flag comes from the contract and is written into the shared filters.
        var msr = CreateMeasurementAndFillHeader(contract, billCalcs.Min(c => c.DueDate), comments, serverDate);
        filters.IsSaleReportByItem = contract.IsSaleReportTypeByItem();

        // Calcs are built in release sequence. Each first gets minimum and sale-report
        // guaranteeds, which may mark it invalid; the first invalid calc ends the loop, so later
        // calcs get no line and the caller rolls back. Owner measurements are saved per calc
        // before its customer line is built.
        SetSequenceToAllow(billCalcs.ToList());
        foreach (var billCalc in billCalcs.OrderBy(c => c.SeqToAllow))
        {
            AddGuaranteedMinimum(billCalc, billCalcs, filters);
            AddSaleReportsAndGuaranteeds(billCalc, billCalcs, filters);
            if (billCalc.IsNotValid) break;

            AllowCalculationBillingToOwner(billCalc, contract, servBilling, serverDate);
            var contractLine = _cntQuery.GetContractLineById(billCalc.ContractLineId);
            var msrLine = CreateMeasurementLineAndFill(billCalc, contract, contractLine, msr, filters);
            msr.Lines.Add(msrLine);
        }

        // Owner values are set only when the whole group is valid. The measurement waits for
        // sales-order release when some calc should wait and none is report-type.
        if (!billCalcs.Any(c => c.IsNotValid)) SetGuaranteedOwnerValues(msr);
        if (billCalcs.Any(c => c.ShouldWaitingAllowSalesOrder) &&
            !billCalcs.Any(c => c.IsCalculationTypeReport()))
            msr.SetWaitingAllowSalesOrder();

        return msr;
    }

    /// <summary>
    /// For each owner guaranteed on any line, the first line of this measurement whose
    /// ContractLineId equals the guaranteed's ContractLineRefId takes the owner values; guaranteeds
    /// pointing outside the measurement are skipped. The after-value is base minus owner value:
    /// base 1000 and owner value 150 give 850.
    /// </summary>
    private void SetGuaranteedOwnerValues(Measurement measurement)
    {
        foreach (var msrLine in measurement.Lines)
        {
            var msrLinesGuaranteed =
                msrLine.Guaranteeds.Where(c => c.IsTypeOwner());
            foreach (var guaranteedOwner in msrLinesGuaranteed)
            {
                if (!measurement.Lines.Any(c => c.ContractLineId.Equals(guaranteedOwner.ContractLineRefId)))continue;

                var msr = measurement.Lines.FirstOrDefault(c => c.ContractLineId.Equals(guaranteedOwner.ContractLineRefId));
                msr.ConsiderGuaranteedOwnerValueInOrder = true;
                msr.GuaranteedOwnerValue = guaranteedOwner.MeasurementValue;
                msr.TotalBeforeGuaranteedOwnerValue = guaranteedOwner.MeasurementBaseValue;
                msr.TotalAfterGuaranteedOwnerValue =
                    guaranteedOwner.MeasurementBaseValue - guaranteedOwner.MeasurementValue;
            }
        }
    }

    private void CalcMeasurementGarranteed(Measurement measurement,
        IEnumerable<BillingCalculation> billCalcs)
    {
        var calcsGuaranteed = billCalcs.FirstOrDefault().Guarannteeds;

        if (calcsGuaranteed.IsNullOrZero()) return;

        for (var i = 1; i < billCalcs.Count(); i++)
        {
            var billCalcItem = billCalcs.Where(c => c.GuaranteedSeq == i).FirstOrDefault();
            if (billCalcItem.IsNull()) continue;

            if (billCalcItem.Guaranteed
                && billCalcItem.ChargeNegativeBalance
                && billCalcItem.GuaranteedSeq > 0)
            {
                foreach (var msrLine in measurement.Lines.Where(c => c.ItemCode == billCalcItem.ItemCode))
                    msrLine.MeasurementValue = calcsGuaranteed.Where(c => c.ItemCode == billCalcItem.ItemCode)
                        .FirstOrDefault()?.MeasurementValue ?? 0;
            }

            if (billCalcItem.Guaranteed
                && !billCalcItem.ChargeNegativeBalance
                && billCalcItem.GuaranteedSeq > 0)
            {
                foreach (var msrLine in measurement.Lines.Where(c => c.ItemCode == billCalcItem.ItemCode))
                    msrLine.MeasurementValue = calcsGuaranteed.Where(c => c.ItemCode == billCalcItem.ItemCode)
                        .FirstOrDefault()?.MeasurementValue ?? 0;
            }

            if (!billCalcItem.Guaranteed
                && !billCalcItem.ChargeNegativeBalance
                && billCalcItem.GuaranteedSeq == 0)
            {
                foreach (var msrLine in measurement.Lines.Where(c => c.ItemCode == billCalcItem.ItemCode))
                    msrLine.MeasurementValue = calcsGuaranteed.Where(c => c.ItemCode == billCalcItem.ItemCode)
                        .FirstOrDefault()?.MeasurementValue ?? 0;
            }
        }
    }

    /// <summary>
    /// Owner measurement billed to the contract's product owner. Expression calcs get one
    /// negotiation line, only when GenerateMsrToOwnerFromNegotiation holds; other calcs get one
    /// line per owner guaranteed, each on its own contract line. The comment is chosen by branch
    /// and written after the lines.
    /// </summary>
    private Measurement CreateMeasurementToOwner(Contract contract, BillingCalculation billCalc, DateTime serverDate)
    {
        var comments = string.Empty;
        var msr = CreateMeasurementAndFillHeader(contract, billCalc.DueDate, comments, serverDate);
        msr.CardCode = contract.ProductOwnerCode;
        msr.CardName = contract.ProductOwnerName;
        msr.GuaranteedTypeEnum = GuaranteedTypeEnum.Owner;
        msr.PartnerSourceEnum = PartnerSourceEnum.Owner;

        if (billCalc.IsCalculationTypeExpression())
        {
            if (billCalc.GenerateMsrToOwnerFromNegotiation())
            {
                var contractLine = _cntQuery.GetContractLineById(billCalc.ContractLineId);
                var msrLine =
                    CreateMeasurementLineAndFill(billCalc.BillCalcNegotiation.DocTotalToOwner, contract, contractLine);
                msrLine.SetReferenceInitialAndFinal(billCalc.ReferenceDateInitial, billCalc.ReferenceDateFinal);
                msr.Lines.Add(msrLine);

                comments = i18n(
                    "Medição gerada automaticamente para faturamento calculado - medição para proprietário");
            }
        }
        else
        {
            foreach (var guaranteedOwner in billCalc.GuarannteedsOwner)
            {
                var contractLine = _cntQuery.GetContractLineById(guaranteedOwner.ContractLineId);
                var msrLine =
                    CreateMeasurementLineAndFill(guaranteedOwner, contract, contractLine, msr);

                msr.Lines.Add(msrLine);
            }

            comments =
                i18n("Medição gerada automaticamente para faturamento calculado - garantido do proprietário");
        }

        msr.Comments = comments;

        return msr;
    }

    #endregion

    #region Adiconar,Validar

    /// <summary>
    /// Grouped-path variant. By-item contracts fetch reports for the calc's contract line only;
    /// otherwise contract reports and guaranteeds are fetched with the shared filters, now pointed
    /// at this calc's contract, and the whole group is passed so the service sees the other calcs.
    /// The service's notifications are copied here, and any of them marks the calc invalid, which
    /// ends CreateMeasurementGrouped's loop.
    /// </summary>
    private void AddSaleReportsAndGuaranteeds(BillingCalculation billCalc, IEnumerable<BillingCalculation> billCalcs,
        GuaranteedFilters filters)
    {
        if (!billCalc.IsCalculationValueSaleReport()) return;

        if (filters.IsSaleReportByItem)
        {
            var saleReportsByItem = _billCalcQuery.GetSaleReportsToBilling(billCalc, billCalc.ContractLineId);
            _billCalcGuaranteedServ.AddSaleReport(billCalc, saleReportsByItem);
        }
        else
        {
            filters.ContractId = billCalc.ContractId;
            var saleReports = _billCalcQuery.GetSaleReportsToBilling(billCalc);
            var guaranteeds = _billCalcGuaranteedServ.GetBillCalcGuaranteeds(filters);
            _billCalcGuaranteedServ.AddSaleReport(billCalc, saleReports, guaranteeds, billCalcs.ToList(), filters);
        }

        AddNotifications(_billCalcGuaranteedServ.NotificationsCtx);
        billCalc.IsNotValid = _billCalcGuaranteedServ.NotificationsCtx.Any();
    }

    /// <summary>
    /// Per-contract variant: reuses the reports the caller fetched once instead of querying per
    /// calc, and leaves IsNotValid alone, since the caller checks the service's notifications
    /// itself.
    /// </summary>
    private void AddSaleReportsAndGuaranteeds(BillingCalculation billCalc,
        List<BillingCalculationSaleReport> saleReports, GuaranteedFilters filters)
    {
        if (filters.IsSaleReportByItem)
        {
            var saleReportsByItem = _billCalcQuery.GetSaleReportsToBilling(billCalc, billCalc.ContractLineId);
            _billCalcGuaranteedServ.AddSaleReport(billCalc, saleReportsByItem);
        }
        else
        {
            var guaranteeds = _billCalcGuaranteedServ.GetBillCalcGuaranteeds(filters);
            _billCalcGuaranteedServ.AddSaleReport(billCalc, saleReports, guaranteeds, filters);
        }

        AddNotifications(_billCalcGuaranteedServ.NotificationsCtx);
    }

    /// <summary>
    /// Skipped for non-minimum calcs and for contracts whose sale reports are by item. A fresh
    /// filter copy carries only start, end and date type, so setting its ContractId leaves the
    /// caller's filters untouched; the caller reads the service's notifications to decide validity.
    /// </summary>
    private void AddGuaranteedMinimum(BillingCalculation billCalc, GuaranteedFilters filters)
    {
        if (!billCalc.IsInstallmentMinimumValue() || filters.IsSaleReportByItem) return;

        var newFilters = GetNewGuaranteedFilters(filters);
        newFilters.ContractId = billCalc.ContractId;
        var guaranteeds = _billCalcGuaranteedMinimumServ.GetBillCalcGuaranteeds(newFilters);
        _billCalcGuaranteedMinimumServ.AddGuaranteedsMinimum(billCalc, guaranteeds, newFilters);
        AddNotifications(_billCalcGuaranteedMinimumServ.NotificationsCtx);
    }

    /// <summary>
    /// Grouped variant: passes the whole group to the minimum service and marks the calc invalid
    /// when that service holds any notification, which ends CreateMeasurementGrouped's loop.
    /// </summary>
    private void AddGuaranteedMinimum(BillingCalculation billCalc, IEnumerable<BillingCalculation> billCalcs,
        GuaranteedFilters filters)
    {
        if (!billCalc.IsInstallmentMinimumValue() || filters.IsSaleReportByItem) return;

        var newFilters = GetNewGuaranteedFilters(filters);
        newFilters.ContractId = billCalc.ContractId;
        var guaranteeds = _billCalcGuaranteedMinimumServ.GetBillCalcGuaranteeds(newFilters);
        _billCalcGuaranteedMinimumServ.AddGuaranteedsMinimum(billCalc, guaranteeds, billCalcs.ToList(), newFilters);
        AddNotifications(_billCalcGuaranteedMinimumServ.NotificationsCtx);
        billCalc.IsNotValid = _billCalcGuaranteedMinimumServ.NotificationsCtx.Any();
    }

    private void ValidIfExpenseIsOpen(BillingCalculationExpense expense)
    {
        if (!_prodExpenseServ.IsExpensePeriodLineActive(expense.ProductExpensePeriodLineId))
            throw new Exception(i18n("Não foi possível realizar faturamento calculado", Environment.NewLine) +
                                i18n(
                                    "A medição da despesa referente ao período [{0}] para o contrato [{1}] e quantidade [{2}] já foi faturada.",
                                    expense.Period, expense.ContractId, expense.Quantity));
    }

    private void ValidIfSaleReportIsClose(BillingCalculationSaleReport saleReport)
    {
        if (!_prodSaleReportServ.IsStatus(saleReport.DocId, ProductSaleReportStatusEnum.Closed))
            throw new Exception(
                i18n(
                    "Não foi possível realizar faturamento calculado. Informativo de venda não está encerrado."));
    }

    private void ValidIfExpApportionmentIsClose(BillingCalculationExpApp expApp)
    {
        if (!_expAppItemLineServ.IsStatus(expApp.ItemLineId, ExpenseApportionmentStatusEnum.Closed))
            throw new Exception(
                i18n("Não foi possível realizar faturamento calculado. Rateio de despesa não está encerrado"));
    }

    #endregion

    #region Auxiliares

    /// <summary>
    /// Splits calcs by card code using the partner's release-installment type. Grouped partners,
    /// and partners with no type when allowGroup is set, go to the grouped list; simple partners,
    /// and no-type partners when allowGroup is off, go to the simple list. Calcs of a partner whose
    /// type matches neither are left out of both lists and not released.
    /// </summary>
    private void FillBillCalculationsGroupedOrSimple(List<BillingCalculation> billCalculations,
        List<BillingCalculation> billCalcsToGrouped, List<BillingCalculation> billCalcsToSimple, bool allowGroup, Setting setting)
    {
        var billCalcsByCardCodes = billCalculations.GroupBy(c => c.CardCode);
        foreach (var billCalcsByCardCode in billCalcsByCardCodes)
        {
            var billCalc = billCalcsByCardCode.FirstOrDefault();
            var releaseType = _busPartnerServ.GetReleaseInstallmentType(billCalc.CardCode);
            // Filters the full input by this card code, so it yields the group's calcs minus those
            // GetBillCalculationsToAllow drops.
            var billCalcsToAllow = billCalculations.AsQueryable()
                .Where(GetBillCalculationsToAllow(setting, billCalc.CardCode));

            if (_busPartnerServ.IsReleaseInstallmentGrouped(releaseType) ||
                ((_busPartnerServ.IsReleaseInstallmentNone(releaseType)) & allowGroup))
            {
                billCalcsToGrouped.AddRange(billCalcsToAllow);
            }
            else if (_busPartnerServ.IsReleaseInstallmentSimple(releaseType) ||
                     (_busPartnerServ.IsReleaseInstallmentNone(releaseType) && !allowGroup))
            {
                billCalcsToSimple.AddRange(billCalcsToAllow);
            }
        }
    }

    private GuaranteedFilters GetNewGuaranteedFilters(GuaranteedFilters filters)
    {
        return new GuaranteedFilters(filters.StartDate, filters.EndDate, filters.DateType);
    }

    /// <summary>
    /// Numbers calcs in five bands, in input order within each band: non-guaranteed non-report
    /// calcs; guaranteed with no minimum type; guaranteed with minimum-value type; guaranteed with
    /// no minimum type whose calculation is the minimum value; report-type calcs last. Example: A
    /// not guaranteed, B report, C guaranteed with no minimum type gives A=1, C=2, B=3. A calc
    /// matching no band keeps its previous SeqToAllow. The list holds the callers' objects, so
    /// their OrderBy sees the numbers.
    /// </summary>
    private void SetSequenceToAllow(List<BillingCalculation> billCalculations)
    {
        var seq = 1;

        billCalculations.Where(c => !c.Guaranteed && !c.IsCalculationTypeReport()).ToList()
            .ForEach(x => { x.SeqToAllow = seq++; });
        billCalculations
            .Where(c => c.Guaranteed && c.IsGuaranteedMinimumTypeNone() && !c.IsCalculationTypeReport() &&
                        !c.IsCalculationTypeMinimumValue()).ToList()
            .ForEach(x => { x.SeqToAllow = seq++; });
        billCalculations.Where(c =>
                c.Guaranteed && c.IsGuaranteedMinimumTypeMinimumValue() && !c.IsCalculationTypeReport() &&
                !c.IsCalculationTypeMinimumValue()).ToList()
            .ForEach(x => { x.SeqToAllow = seq++; });
        billCalculations
            .Where(c => c.Guaranteed && c.IsGuaranteedMinimumTypeNone() && c.IsCalculationTypeMinimumValue()).ToList()
            .ForEach(x => { x.SeqToAllow = seq++; });
        billCalculations.Where(c => c.IsCalculationTypeReport()).ToList().ForEach(x => { x.SeqToAllow = seq++; });
    }

    /// <summary>
    /// Loads the owner-type guaranteed rows for each saved line's id, groups all rows by
    /// MeasurementRefId and updates each referenced measurement once.
    /// </summary>
    private void UpdateMeasurementFromGuaranteedNegative(List<MeasurementLine> measurementLines,
        ServiceBilling servBilling, DateTime serverDate)
    {
        var msrLineOwners = new List<MsrLineGuaranteedViewModel>();
        foreach (var measurementLine in measurementLines)
        {
            var msrLinesGroupedOwner = _msrQuery
                .GetMsrLineGuaranteedViewModel(measurementLine.Id, GuaranteedTypeEnum.Owner);
            msrLineOwners.AddRange(msrLinesGroupedOwner);
        }

        var msrLineGuaranteedsOwners = msrLineOwners.GroupBy(c => c.MeasurementRefId);
        foreach (var guaranteedOwnerGroup in msrLineGuaranteedsOwners)
        {
            var msrLine = guaranteedOwnerGroup.First();
            UpdateMeasurementAndAllowSalesOrder(msrLine.MeasurementRefId, guaranteedOwnerGroup, servBilling, serverDate);
        }
    }

    /// <summary>
    /// Measurements not waiting for sales-order release are left unchanged. In a waiting one, each
    /// line named by a row's MeasurementLineRefId gets the owner values; the measurement is then
    /// marked sales-order allowed and its apportionments are created.
    /// </summary>
    private void UpdateMeasurementAndAllowSalesOrder(int msrRefId,
        IGrouping<int, MsrLineGuaranteedViewModel> guaranteedOwnerGroup, ServiceBilling servBilling,
        DateTime serverDate)
    {
        var msr = _msrQuery.GetMeasurementById(msrRefId);
        if (!msr.IsWaitingAllowSalesOrder()) return;
        msr.GetByKey();
        foreach (var msrLine in msr.Lines)
        {
            if (!guaranteedOwnerGroup.Any(c => c.MeasurementLineRefId.Equals(msrLine.Id))) continue;
            var guaranteedOwner = guaranteedOwnerGroup.FirstOrDefault(c => c.MeasurementLineRefId.Equals(msrLine.Id));
            UpdateMsrLineGuaranteedNegativeFields(msrLine, guaranteedOwner);
        }

        SetMeasurementSalesOrderAllowed(msr);
        CreateMsrApportionment(msr, servBilling, serverDate);
    }

    /// <summary>
    /// The after-value is base minus owner value, as in SetGuaranteedOwnerValues; the line is
    /// updated in place with logging disabled and returned to None state.
    /// </summary>
    private void UpdateMsrLineGuaranteedNegativeFields(MeasurementLine msrLine,
        MsrLineGuaranteedViewModel guaranteedOwner)
    {
        _tableAdapterHelper.DisableLog(msrLine);
        msrLine.ConsiderGuaranteedOwnerValueInOrder = true;
        msrLine.GuaranteedOwnerValue = guaranteedOwner.MeasurementValue;
        msrLine.TotalBeforeGuaranteedOwnerValue = guaranteedOwner.MeasurementBaseValue;
        msrLine.TotalAfterGuaranteedOwnerValue =
            guaranteedOwner.MeasurementBaseValue - guaranteedOwner.MeasurementValue;
        msrLine.SetModifyState();
        msrLine.Update();
        msrLine.StateRecord = eState.None;
    }

    /// <summary>
    /// Updated in place with logging disabled, then returned to None so it is not left marked as
    /// modified.
    /// </summary>
    private void SetMeasurementSalesOrderAllowed(Measurement measurement)
    {
        _tableAdapterHelper.DisableLog(measurement);
        measurement.SetSalesOrderAllowed();
        measurement.SetModifyState();
        measurement.Update();
        measurement.StateRecord = eState.None;
    }

    private void CreateMsrApportionment(Measurement measurement, ServiceBilling servBilling, DateTime serverDate)
    {
        var contract = _cntQuery.GetContractById(measurement.ContractId);

        // More than one line uses the group apportionment; a single line uses its own contract
        // line.
        if (1 < measurement.Lines.Count)
        {
            servBilling.CreateMeasurementApprortionmentsGroup(contract, measurement, serverDate);
        }
        else
        {
            var contractLine = _cntQuery.GetContractLineById(measurement.Lines.First().ContractLineId);
            servBilling.CreateMeasurementApprortionments(measurement, contract, contractLine, serverDate);
        }
    }

    /// <summary>
    /// Gross-up values are taken from the calc; the process object is passed to the installment
    /// release and to line creation.
    /// </summary>
    private BillingCalculationProcess CreateBillCalcProcess(BillingCalculation billCalc)
    {
        var billCalcProcess = new BillingCalculationProcess();
        billCalcProcess.SetGrossUpValues(billCalc);
        return billCalcProcess;
    }

    /// <summary>
    /// Returned as an expression for the IQueryable Where. With NotAllowItemCalcWithValueZero set,
    /// a calc needs a positive DocTotal unless it is sale-report based: totals 0 or -5 are dropped,
    /// while a sale-report calc with total 0 is kept.
    /// </summary>
    private Expression<Func<BillingCalculation, bool>> GetBillCalculationsToAllow(Setting setting, string cardCode)
    {
        if (setting.NotAllowItemCalcWithValueZero)
            return c =>
                c.CardCode.Equals(cardCode) &&
                (c.DocTotal > 0 || c.IsCalculationValueSaleReport());

        return c => c.CardCode.Equals(cardCode);
    }

    private bool IgnoreBilling(Measurement measurement)
    {
        return measurement.Lines.Any(c => !c.IsCalculationSaleReport() && decimal.Zero.Equals(c.MeasurementValue));
    }

    private bool IgnoreBilling(BillingCalculation billCalc)
    {
        // True for a zero DocTotal unless the calc is both billed by calculation and report type;
        // a non-zero total is never ignored.
        return (!billCalc.IsBillingByCalculation() || !billCalc.IsCalculationTypeReport()) &&
               decimal.Zero.Equals(billCalc.DocTotal);
    }

    private bool IgnoreBilling(List<BillingCalculation> billCalcs)
    {
        // One ignorable calc is enough to ignore the whole list.
        return billCalcs.Any(billCalc => IgnoreBilling(billCalc));
    }

    private void ValidReferenceDates(List<BillingCalculation> billCalcs)
    {
        // Checked only when some calc bills by calculation; the first date rejected by IsValidDate
        // throws.
        if (!billCalcs.Any(c => c.IsBillingByCalculation())) return;
        if (!_initialRefDate.IsValidDate()) throw new Exception(i18n("Referência inicial não informada"));
        if (!_finalRefDate.IsValidDate()) throw new Exception(i18n("Referência final não informada"));
    }

    private void AddExpenseNotification(BillingCalculation billCalc)
    {
        // Spreadsheet calcs need at least one expense; without one the calc gets an error message,
        // and AddNotification then records it as it does any calc already invalid.
        if (billCalc.IsCalculationTypeSpreadSheet() && !billCalc.Expenses.Any())
        {
            billCalc.IsNotValid = true;
            billCalc.ErrorMessage = i18n("Não foram encontradas despesas para o item [{0}]-[{1}]", billCalc.ItemCode,
                billCalc.ItemName);
        }

        AddNotification(billCalc);
    }

    private bool AddNotification(BillingCalculation billCalc)
    {
        // The notification key is the contract line id; the returned flag lets callers skip the
        // calc in one step.
        if (billCalc.IsNotValid) AddNotification(billCalc.ContractLineId.ToString(), billCalc.ErrorMessage);

        return billCalc.IsNotValid;
    }

    private bool AddNotification(IEnumerable<BillingCalculation> billCalcs)
    {
        // Adds one notification per invalid calc and returns true when there was any.
        var billCalcInvalids = billCalcs.Where(c => c.IsNotValid);
        foreach (var billCalcInvalid in billCalcInvalids) AddNotification(billCalcInvalid);

        return billCalcInvalids.Any();
    }

    private bool AddNotification(IGrouping<object, BillingCalculation> billCalcGrouped)
    {
        var billCalcsInvalids = billCalcGrouped.Where(c => c.IsNotValid);
        foreach (var billCalcInvalid in billCalcsInvalids) AddNotification(billCalcInvalid);

        return billCalcsInvalids.Any();
    }

    #endregion

    #region Events Process

    public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
    {
        // Start always reports 0 percent and end 100, while SetOnProcessDoc passes the given
        // percent with an empty description; nothing happens without subscribers.
        OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar));
    }

    public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
    {
        OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar));
    }

    public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
    {
        OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar));
    }

    #endregion
}
