/*
 * Turns measurement apportionments (billing installments) into Billing records and, unless
 * NotGenerateDocSap is set, into payment provisions through the SAP Business One DI API; it also
 * releases installments for billing, cancels billings and creates apportionments from
 * measurements. Bill checks every item's status in the database, reloads Setting and then sends
 * items either one at a time (BillSimple) or in groups keyed by customer and contract data
 * (BillGroup). Each billing unit runs inside a TransManager transaction with a ConnTrans. A
 * COMException reloads the affected rows and retries the unit, with CountError reset per unit and
 * CountErrorTotal kept across the run. Setting, NotGenerateDocSap, the counters and the progress
 * index are instance state shared by all methods, and the three events report progress from 0 to
 * 100.
 */
using Obberel.DI;
using Obberel.Framework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SAPbobsCOM;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.Domain.Billings.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.ServiceParams;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Services;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.DocumentNumberSeries;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.UserFieldsDoc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.Sbo.SboDiApi.Exceptions;

namespace ContractOne.DI.Contracts.Billings.Services
{
    /// <summary>
    /// Stateful billing service: one instance carries Setting, the retry counters, the progress
    /// index and NotGenerateDocSap from call to call, so overlapping runs on the same instance
    /// would share that state.
    /// </summary>
    public class ServiceBilling : IProcess
    {
        /// <summary>
        /// Percent value sent with the start event, matching the fixed 100 sent by the end event.
        /// </summary>
        private const int ZERO = 0;
        /// <summary>
        /// These collaborators are created once in the constructor and reused by every call. Some
        /// methods still create fresh ContractQuery or SboRepository instances locally.
        /// </summary>
        private readonly IPercentageCalculator _percentageCalculator;
        private ITableAdapterHelper _tableAdapterHelper;
        private ContractQuery _contractQuery;
        private MeasurementQuerys _measurementQuery;
        private ISboRepository _sboRepository;


        /// <summary>
        /// When true, billing skips the SAP payment provision, the closing of finished contracts
        /// and grouped progress reports, and the private grouped BillGroup runs without opening its
        /// own transaction. Only the apportionment-creation methods set it, and Bill never resets
        /// it, so its last value carries over to later calls on the same instance.
        /// </summary>
        private bool NotGenerateDocSap { get; set; }
        /// <summary>
        /// Caption for AllowBillingGroup; it is filled with a default when empty and is overwritten
        /// when measurements are being released.
        /// </summary>
        public string ProgressDescription { get; set; }
        /// <summary>
        /// Loaded by Bill and AllowBillingGroupOrSimple through Setting.GetSetting; every other
        /// method that reads it depends on one of those calls, or on a caller assignment, having
        /// run first.
        /// </summary>
        public Setting Setting { get; set; }
        /// <summary>
        /// Retries for the current unit. It is reset before each apportionment or group, and the
        /// retry handlers throw once it reaches 15.
        /// </summary>
        public int CountError { get; set; }
        /// <summary>
        /// Retries across a whole Bill or allow run; it only appears in the final error message.
        /// </summary>
        public int CountErrorTotal { get; set; }
        /// <summary>
        /// Denominator for grouped progress. BillGroup sets it to the number of apportionments, not
        /// groups, because AddBilling advances CurrentIndexToBill once per apportionment.
        /// </summary>
        public int QtdOfDocumentsToBill { get; set; }
        public int CurrentIndexToBill { get; set; }
        public void RestartCurrentIndexToBill() => CurrentIndexToBill = 0;
        public void RestartCountError() => CountError = 0;
        public void RestartCountErrorTottal() => CountErrorTotal = 0;
        public void IncrementCountError() => CountError++;
        public void IncrementCountErrorTotal() => CountErrorTotal++;
        /// <summary>
        /// Calculation parameters handed to each Billing and grouped apportionment this service
        /// creates; it is null unless a caller assigns it.
        /// </summary>
        public BillingCalcParams BillCalcParams { get; set; }

        public ServiceBilling()
        {
            _tableAdapterHelper = new TableAdapterHelper();
            _percentageCalculator = new PercentageCalculator();
            _contractQuery = new ContractQuery();
            _measurementQuery = new MeasurementQuerys();
            _sboRepository = new SboRepository();
            RestartCountErrorTottal();
        }

        /// <summary>
        /// Raised once per processed item or retry attempt with its percent. Start and end bracket
        /// a run with 0 and 100.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;

        
        /// <summary>
        /// Entry point for billing released apportionments. With GroupInvoiceByCustomer off, every
        /// item is billed on its own. With it on, ConsiderParameterReleaseInstallment decides
        /// whether each customer's release type chooses the route or everything is grouped.
        /// </summary>
        public void Bill(IEnumerable<MeasurementApportionment> listToBill)
        {
            // Runs before anything is written. Each item costs one status query, and the first
            // item not in BillingAllowed status aborts the whole call.
            ValidInstallmentOpen(listToBill);

            // Reloaded on each call so that setting changes made since the last run take effect.
            Setting = Setting.GetSetting();
            RestartCountErrorTottal();
            // A single server date is taken for the whole run, so every billing created here
            // carries the same date.
            var currentDate = ServerDate.GetServerDate();
            if (!Setting.GroupInvoiceByCustomer)
                BillSimple(listToBill, currentDate);
            else
            {
                if (Setting.ConsiderParameterReleaseInstallment)
                    BillByBusinessParam(listToBill, currentDate);
                else BillGrouped(listToBill, currentDate);
            }
        }

        /// <summary>
        /// Splits the items by customer release type. Customers marked Simple are billed one by
        /// one; None, Group and any unknown value are billed grouped. The simple list is processed
        /// first.
        /// </summary>
        private void BillByBusinessParam(IEnumerable<MeasurementApportionment> listToBill, DateTime currentDate)
        {
            var grupoClientes = listToBill.GroupBy(c => c.CardCode).ToList();

            var apportionmentListSimple = new List<MeasurementApportionment>();
            var apportionmentListGroup = new List<MeasurementApportionment>();
            foreach (var item in grupoClientes)
            {
                // All items in a card-code group share the key, so the first one is enough to look
                // up the partner's setting.
                var msrApp = item.First();
                var usaParamLiberarParcelas = new BusinessPartnerService().GetReleaseInstallmentType(msrApp.CardCode);
                switch (usaParamLiberarParcelas)
                {
                    case (int)eReleaseInstallment.None:
                        apportionmentListGroup.AddRange(item); //Default
                        break;
                    case (int)eReleaseInstallment.Simple:
                        apportionmentListSimple.AddRange(item);
                        break;
                    case (int)eReleaseInstallment.Group:
                        apportionmentListGroup.AddRange(item);
                        break;
                    default:
                        apportionmentListGroup.AddRange(item);
                        break;
                }
            }

            // Both calls return at once on an empty list, so a run with only one kind of customer
            // skips the other.
            BillSimple(apportionmentListSimple, currentDate);
            BillGrouped(apportionmentListGroup, currentDate);
        }

        /// <summary>
        /// Inner-joins apportionments to their contracts and groups by customer, due date, usage,
        /// company, project, payment terms and payment method. Each element is an anonymous
        /// {msrApp, cnt} pair read dynamically later on. Example: two apportionments that match on
        /// all these keys but come from different contracts form one group, or two when
        /// ConsiderCntInGroupInvoice adds the contract Id to the key. Apportionments whose contract
        /// is missing from the list drop out of the join.
        /// </summary>
        private IEnumerable<IGrouping<object, object>> GetMsrApportionmentsGroupToBill(List<Contract> contracts, List<MeasurementApportionment> msrApportionments)
        {
            if (Setting.ConsiderCntInGroupInvoice)
                return msrApportionments
                    .Join(contracts, msrApp => msrApp.ContractId, cnt => cnt.Id, (msrApp, cnt) => new { msrApp, cnt })
                    .GroupBy(c => new
                    {
                        c.msrApp.CardCode,
                        c.msrApp.DueDate,
                        c.msrApp.UsageId,
                        c.msrApp.CompanyId,
                        c.cnt.ProjectId,
                        c.cnt.GroupNum,
                        c.cnt.PaymentMethod,
                        c.cnt.Id
                    });
            else
                return msrApportionments
                    .Join(contracts, msrApp => msrApp.ContractId, cnt => cnt.Id, (msrApp, cnt) => new { msrApp, cnt })
                    .GroupBy(c => new
                    {
                        c.msrApp.CardCode,
                        c.msrApp.DueDate,
                        c.msrApp.UsageId,
                        c.msrApp.CompanyId,
                        c.cnt.ProjectId,
                        c.cnt.GroupNum,
                        c.cnt.PaymentMethod
                    });
        }

        /// <summary>
        /// Used for contracts flagged with ContractGroupingParameter. Grouping by card code alone
        /// puts all of a customer's flagged apportionments, across due dates and contracts, into
        /// one invoice.
        /// </summary>
        private IEnumerable<IGrouping<object, object>> GetMsrApportionmentsGroupToBillParameterIsTrue(List<Contract> contracts, List<MeasurementApportionment> msrApportionments)
        {
            return msrApportionments
                    .Join(contracts, msrApp => msrApp.ContractId, cnt => cnt.Id, (msrApp, cnt) => new { msrApp, cnt })
                    .GroupBy(c => new
                    {
                        c.msrApp.CardCode
                    });
        }
        /// <summary>
        /// Loads the contracts and normalizes due dates, then bills each group in its own
        /// transaction. When ConsiderContractGroupingParameter is on, flagged contracts are grouped
        /// per customer and the remaining apportionments go through BillSimple one at a time.
        /// </summary>
        public void BillGroup(List<MeasurementApportionment> msrApportionments, DateTime currentDate)
        {
            var contractList = GetContractsToGroup(msrApportionments);
            // Due dates are cut to the start of the day so the time of day cannot split a group.
            // For example, 10:30 and 15:00 on the same day end up in one key.
            msrApportionments.ForEach(c => c.DueDate = c.DueDate.FirstHour());
            if (Setting.ConsiderContractGroupingParameter)
            {
                var isContractGroupingParameter = contractList
                    .Where(x => x.ContractGroupingParameter)
                    .ToList();

                var IsNotContractGroupingParameter = contractList
                    .Where(x => !x.ContractGroupingParameter)
                    .ToList();

                // The join only keeps apportionments of flagged contracts, so unflagged ones never
                // reach these groups.
                var billingGroupsByContractsWhithGroupingPartameterTrue = GetMsrApportionmentsGroupToBillParameterIsTrue(isContractGroupingParameter, msrApportionments);

                // Apportionments of unflagged contracts are billed individually. BillSimple raises
                // its own start and end events and resets CurrentIndexToBill.
                var contractApportionmnetGruoping = msrApportionments
                        .Where(x => IsNotContractGroupingParameter
                            .Any(c => c.Id == x.ContractId))
                                .ToList();

                foreach (var grouping in billingGroupsByContractsWhithGroupingPartameterTrue)
                {
                    // Resetting CountError gives each group its own budget of 15 retries.
                    RestartCountError();
                    if (BillGroup(grouping, currentDate))
                        continue;
                }

                BillSimple(contractApportionmnetGruoping, currentDate);
            }
            else
            {
                var billingGroups = GetMsrApportionmentsGroupToBill(contractList, msrApportionments);

                // Counts apportionments because the grouped AddBilling advances the progress index
                // once per apportionment.
                QtdOfDocumentsToBill = msrApportionments.Count();

                foreach (var grouping in billingGroups)
                {
                    RestartCountError();
                    if (BillGroup(grouping, currentDate))
                        continue;
                }
            }
        }
        /// <summary>
        /// Bills one group and returns false only when the group has no first element. Without
        /// NotGenerateDocSap it opens a transaction and a ConnTrans and commits before Complete.
        /// With it, the work joins whatever transaction the caller holds. Only COMException leads
        /// to the retry path; any other exception propagates.
        /// </summary>
        private bool BillGroup(IGrouping<object, object> grouping, DateTime currentDate)
        {
            try
            {
                bool result;
                if (NotGenerateDocSap)
                    result = AddBillingAndProvision(grouping, currentDate);
                else
                    using (var trans = TransManager.GetTrans())
                    using (var conn = new ConnTrans())
                    {
                        result = AddBillingAndProvision(grouping, currentDate);
                        conn.Commit();
                        trans.Complete();
                    }

                return result;
            }
            catch (COMException ex)
            {
                return NotifyExceptionOnBillGroup(ex, grouping, currentDate);
            }
        }

        /// <summary>
        /// Rebuilt from scratch by every GetContractsToGroup call; it holds the contracts loaded
        /// for the current grouping.
        /// </summary>
        private List<Contract> Contracts { get; set; }
        /// <summary>
        /// Collects distinct contract ids in the order they are met and loads them in batches.
        /// </summary>
        public List<Contract> GetContractsToGroup(List<MeasurementApportionment> msrApportionments)
        {
            this.Contracts = new List<Contract>();
            List<int> contractIds = new List<int>();
            foreach (var c in msrApportionments)
            {
                if (contractIds.Contains(c.ContractId) || this.Contracts.Any(x => x.Id == c.ContractId))
                    continue;
                contractIds.Add(c.ContractId);
                // Contract ids are fetched in batches of 2000, for example 4500 ids make queries of
                // 2000, 2000 and 500. Ids already queued or loaded are skipped, and the final call
                // also runs when the remainder is empty.
                if (contractIds.Count == 2000)
                {
                    List<Contract> contracts = GetContractsToGroup(contractIds);
                    this.Contracts.AddRange(contracts);
                    contractIds.Clear();
                }
            }
            // Also runs for an empty remainder, so the final batch query can receive an empty id
            // list.
            this.Contracts.AddRange(GetContractsToGroup(contractIds));
            return this.Contracts;
        }
        /// <summary>
        /// Loads the contracts for a single batch of ids with a fresh ContractQuery.
        /// </summary>
        public List<Contract> GetContractsToGroup(List<int> contractIds)
        {
            var contracts = new ContractQuery().GetContractsByIds(contractIds);
            return contracts;
        }

        /// <summary>
        /// Adds one id per apportionment, repeats included, and loads them all in a single query.
        /// </summary>
        public List<Contract> GetContractsToGroupBilling(List<MeasurementApportionment> msrApportionments)
        {
            List<int> contractIds = new();
            msrApportionments.ForEach(c => contractIds.Add(c.ContractId));

            var contracts = new ContractQuery().GetContractsByIds(contractIds);
            return contracts;
        }


        /// <summary>
        /// Copies the header of a billing from one apportionment: customer, company, due date,
        /// sales order, contract, comments, transaction and account. It clears the existing lines
        /// so the caller can add one per apportionment, and it marks the status as
        /// PaymentProvisioned. The card name comes from BusinessPartnerNameHelper, which receives
        /// Setting and the company database name.
        /// </summary>
        public void FillBilling(Billing billing, MeasurementApportionment measurementApp, DateTime currentDate)
        {
            string dataBaseName = Connection.Instance.ConnectionParameter.CompanyDb;
            MeasurementApportionment _measurementApp = measurementApp;
            var cardCode = _measurementApp.CardCode;
            var clientCardName = BusinessPartnerNameHelper.GetClientCardName(Setting, dataBaseName, cardCode, measurementApp.CardName);
            // The sequence code is taken from the billing's own rule for this apportionment before
            // any field is overwritten.
            short sequence = billing.GetSeqCodeToBill(measurementApp);

            billing.Lines.Clear();
            billing.DateAdd = currentDate;
            billing.SequenceCode = sequence;
            billing.CardCode = cardCode;
            billing.CardName = clientCardName;
            billing.BillingStatusEnum = BillingStatusEnum.PaymentProvisioned;
            billing.CompanyId = measurementApp.CompanyId;
            billing.DueDate = _measurementApp.DueDate;
            billing.SalesOrderDocEntry = _measurementApp.SalesOrderDocEntry;
            billing.ContractId = measurementApp.ContractId;
            billing.Comments = measurementApp.Comments;
            billing.FutureDeliveyInvoice = measurementApp.FutureDeliveyInvoice;
            billing.TransId = measurementApp.TransId;
            billing.Account = measurementApp.Account;
        }

        /// <summary>
        /// Replaces the month/year placeholders in the header and footer, then saves the
        /// apportionment. {RefDataFaturamento} takes the server date and {RefDataVencimento} the
        /// due date, formatted without zero padding; for example, month 7 becomes "7/" followed by
        /// the year.
        /// </summary>
        private void UpdateHeaderAndFooterMsrApportionment(MeasurementApportionment measurementApp)
        {
            // Runs before Update so that a view-model instance has lost its extra columns when it
            // is saved; logging is turned off for this save.
            RemoveTableAdapterFieldFromViewModel(measurementApp);
            _tableAdapterHelper.DisableLog(measurementApp);
            var serverDate = ServerDate.GetServerDate();
            //refs meses = serverDate
            if (measurementApp.Header.Contains("{RefDataFaturamento}"))
                measurementApp.Header = measurementApp.Header.Replace("{RefDataFaturamento}", serverDate.Month.ToString() + "/" + serverDate.Year.ToString());

            if (measurementApp.Footer.Contains("{RefDataFaturamento}"))
                measurementApp.Footer = measurementApp.Footer.Replace("{RefDataFaturamento}", serverDate.Month.ToString() + "/" + serverDate.Year.ToString());


            //refs meses dueDate = measurementApp.DueDate
            if (measurementApp.Header.Contains("{RefDataVencimento}"))
                measurementApp.Header = measurementApp.Header.Replace("{RefDataVencimento}", measurementApp.DueDate.Month.ToString() + "/" + measurementApp.DueDate.Year.ToString());

            if (measurementApp.Footer.Contains("{RefDataVencimento}"))
                measurementApp.Footer = measurementApp.Footer.Replace("{RefDataVencimento}", measurementApp.DueDate.Month.ToString() + "/" + measurementApp.DueDate.Year.ToString());

            // Writes the resolved texts back, so the placeholders are replaced once and stay
            // replaced.
            measurementApp.Update();
        }

        /// <summary>
        /// Only affects InstallmentToAllowViewModel instances; any other implementation passes
        /// through untouched. It removes the salesperson, payment, date, classification,
        /// representative and release-type columns from the view's column collection, so later
        /// processing of the same object no longer sees them.
        /// </summary>
        public void RemoveTableAdapterFieldFromViewModel(IAllowableToBilling installment)
        {
            if (installment is InstallmentToAllowViewModel)
            {
                var view = installment as InstallmentToAllowViewModel;

                view.Collumns.Remove(view.Collumns[Installment.FieldsName.SlpCode]);
                view.Collumns.Remove(view.Collumns[Installment.FieldsName.SlpName]);
                view.Collumns.Remove(view.Collumns[Installment.FieldsName.PaymentMethod]);
                view.Collumns.Remove(view.Collumns[Installment.FieldsName.DateCompetence]);
                view.Collumns.Remove(view.Collumns[Installment.FieldsName.State1]);
                view.Collumns.Remove(view.Collumns[Installment.FieldsName.DateStart]);
                view.Collumns.Remove(view.Collumns[Installment.FieldsName.DateEnd]);
                view.Collumns.Remove(view.Collumns[Contract.FieldsName.ClassificationId]);
                view.Collumns.Remove(view.Collumns[Contract.FieldsName.AlternateNumber]);
                view.Collumns.Remove(view.Collumns[Classification.FieldsName.NotCreateSalesOrder]);
                view.Collumns.Remove(view.Collumns[InstallmentToAllowViewModel.ModelFieldsName.RepresentativeCardCode]);
                view.Collumns.Remove(view.Collumns[InstallmentToAllowViewModel.ModelFieldsName.RepresentativeCardName]);
                view.Collumns.Remove(view.Collumns[view.GetU_ReleaseInstallmentFieldName()]);
            }
        }

        /// <summary>
        /// Same removal for MeasurementApportionmentToBillViewModel: the release-type,
        /// representative, project, payment terms, payment method, grouping-flag and
        /// alternate-number columns are removed. Plain apportionments pass through unchanged.
        /// </summary>
        public void RemoveTableAdapterFieldFromViewModel(ICancelable msrApp)
        {
            if (msrApp is MeasurementApportionmentToBillViewModel)
            {
                var view = msrApp as MeasurementApportionmentToBillViewModel;

                view.Collumns.Remove(view.Collumns[view.GetU_ReleaseInstallmentFieldName()]);
                view.Collumns.Remove(view.Collumns[MeasurementApportionmentToBillViewModel.ModelFieldsName.RepresentativeCardCode]);
                view.Collumns.Remove(view.Collumns[MeasurementApportionmentToBillViewModel.ModelFieldsName.RepresentativeCardName]);
                view.Collumns.Remove(view.Collumns[Contract.FieldsName.ProjectId]);
                view.Collumns.Remove(view.Collumns[Contract.FieldsName.GroupNum]);
                view.Collumns.Remove(view.Collumns[Contract.FieldsName.PaymentMethod]);
                view.Collumns.Remove(view.Collumns[Contract.FieldsName.ContractGroupingParameter]);
                view.Collumns.Remove(view.Collumns[MeasurementApportionment.FieldsName.AlternateNumber]);
            }
        }

        /// <summary>
        /// Releases each item on its own: the item runs AllowBilling with the current Setting and a
        /// new BillingCalculationProcess. Progress is raised after each item from its position in
        /// the list. An empty list raises no events.
        /// </summary>
        public void AllowBilling(IEnumerable<IAllowableToBilling> listToAllowBilling)
        {
            if (listToAllowBilling.IsEmpty())
                return;

            SetOnStartProcessDoc("Liberação de parcelas".i18n(), true);

            foreach (var msrApp in listToAllowBilling.ToList())
            {
                RemoveTableAdapterFieldFromViewModel(msrApp);
                RestartCountError();
                // Gives the item a reference back to this service, so its own allow logic can use
                // the events and counters.
                msrApp.ServiceBillingToProcess = this;
                msrApp.AllowBilling(Setting, new Domain.BillingCalculations.BillingCalculationProcess());

                // The percent comes from the item's position in the original sequence.
                var percent = _percentageCalculator.CalcPercentageProcess(listToAllowBilling, msrApp);
                SetOnProcessDoc(percent);
            }

            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Releases the whole list as one group by handing it to the first element, which processes
        /// every item itself. usePartnerFromMeasurement is passed straight through.
        /// </summary>
        public void AllowBillingGroup(IEnumerable<IAllowableToBilling> listToAllowBilling, bool usePartnerFromMeasurement)
        {
            if (listToAllowBilling.IsEmpty())
                return;

            if (string.IsNullOrEmpty(ProgressDescription))
                ProgressDescription = "Liberação de parcelas agrupadas";

            SetOnStartProcessDoc(ProgressDescription);
            var first = listToAllowBilling.FirstOrDefault();

            first.ServiceBillingToProcess = this;
            first.AllowBilling(listToAllowBilling, Setting, usePartnerFromMeasurement);

            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Reloads Setting, sorts the items into simple and grouped lists (with a start event that
        /// shows no progress bar while partner lookups run), then releases the simple list first
        /// and the grouped list second.
        /// </summary>
        public void AllowBillingGroupOrSimple(IEnumerable<IAllowableToBilling> listToAllowBilling, bool sourceGroup, bool usePartnerFromMeasurement)
        {

            var installmentsToGrouped = new List<IAllowableToBilling>();
            var installmentsToSimple = new List<IAllowableToBilling>();

            Setting = Setting.GetSetting();

            SetOnStartProcessDoc("Aguarde", false);
            FillInstallmentsToBilling(listToAllowBilling, installmentsToGrouped, installmentsToSimple, sourceGroup);
            SetOnEndProcessDoc();

            RestartCountErrorTottal();
            AllowBilling(installmentsToSimple);
            AllowBillingGroup(installmentsToGrouped, usePartnerFromMeasurement);
        }
        /// <summary>
        /// Materializes the input once, reusing it if it is already an array. Any measurement in
        /// the input sends every item to the grouped list; otherwise items are split per customer.
        /// </summary>
        public void FillInstallmentsToBilling(
            IEnumerable<IAllowableToBilling> listToAllowBilling,
            List<IAllowableToBilling> installmentsToGrouped,
            List<IAllowableToBilling> installmentsToSimple,
            bool sourceGroup)
        {
            var allowableToBillings = listToAllowBilling as IAllowableToBilling[] ?? listToAllowBilling.ToArray();
            if (FillInstallmentsGroupedWithMeasurement(listToAllowBilling, installmentsToGrouped, allowableToBillings)) return;

            FillInstallmentsGroupedOrSimple(allowableToBillings, installmentsToGrouped, installmentsToSimple, sourceGroup);
        }
        public void FillInstallmentsToBilling(
            IEnumerable<InstallmentToAllowViewModel> listToAllowBilling,
            List<InstallmentToAllowViewModel> installmentsToGrouped,
            List<InstallmentToAllowViewModel> installmentsToSimple,
            bool sourceGroup
        )
        {
            var allowableToBillings = listToAllowBilling as InstallmentToAllowViewModel[] ?? listToAllowBilling.ToArray();
            if (FillInstallmentsGroupedWithMeasurement(listToAllowBilling, installmentsToGrouped, allowableToBillings)) return;
            FillInstallmentsGroupedOrSimple(allowableToBillings, installmentsToGrouped, installmentsToSimple, sourceGroup);
        }

        /// <summary>
        /// A single Measurement in the input routes the whole input, installments included, to
        /// grouped release and changes the progress caption.
        /// </summary>
        private bool FillInstallmentsGroupedWithMeasurement(IEnumerable<IAllowableToBilling> listToAllowBilling, List<IAllowableToBilling> installmentsToGrouped, IAllowableToBilling[] allowableToBillings)
        {
            if (listToAllowBilling.Any(c => c is Measurement))
            {
                ProgressDescription = "Liberação de Medições".i18n();
                installmentsToGrouped.AddRange(allowableToBillings);
                return true;
            }

            return false;
        }

        private bool FillInstallmentsGroupedWithMeasurement(IEnumerable<InstallmentToAllowViewModel> listToAllowBilling, List<InstallmentToAllowViewModel> installmentsToGrouped, InstallmentToAllowViewModel[] allowableToBillings)
        {
            if (listToAllowBilling.Any(c => default))
            {
                ProgressDescription = "Liberação de Medições".i18n();
                installmentsToGrouped.AddRange(allowableToBillings);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Decides per customer from the partner's release type. Group goes to grouped release.
        /// Simple goes to simple release. None follows sourceGroup: grouped when true, simple when
        /// false. Any other value matches neither branch, and that customer's items go to neither
        /// list.
        /// </summary>
        private void FillInstallmentsGroupedOrSimple(IAllowableToBilling[] allowableToBillings, List<IAllowableToBilling> installmentsToGrouped, List<IAllowableToBilling> installmentsToSimple, bool sourceGroup)
        {
            foreach (var group in allowableToBillings.GroupBy(c => c.CardCode))
            {
                var firstInstallment = group.FirstOrDefault();
                if (firstInstallment == null) continue;

                var releaseInstallmentType = new BusinessPartnerService().GetReleaseInstallmentType(firstInstallment.CardCode);
                // Picks up all the customer's items from the full array again; these are the same
                // items the group holds.
                var actualInstallments = allowableToBillings.Where(c => c.CardCode == firstInstallment.CardCode).OfType<IAllowableToBilling>();

                if (IsReleaseInstallmentGrouped(releaseInstallmentType) || (IsReleaseInstallmentNone(releaseInstallmentType) && sourceGroup))
                {
                    installmentsToGrouped.AddRange(actualInstallments);
                }
                else if (IsReleaseInstallmentSimple(releaseInstallmentType) || (IsReleaseInstallmentNone(releaseInstallmentType) && !sourceGroup))
                    installmentsToSimple.AddRange(actualInstallments.ToList());
            }
        }

        /// <summary>
        /// The same per-customer routing applied to InstallmentToAllowViewModel items.
        /// </summary>
        private void FillInstallmentsGroupedOrSimple(InstallmentToAllowViewModel[] allowableToBillings, List<InstallmentToAllowViewModel> installmentsToGrouped, List<InstallmentToAllowViewModel> installmentsToSimple, bool sourceGroup)
        {
            foreach (var group in allowableToBillings.GroupBy(c => c.CardCode))
            {
                var firstInstallment = group.FirstOrDefault();
                if (firstInstallment == null) continue;

                var releaseInstallmentType = new BusinessPartnerService().GetReleaseInstallmentType(firstInstallment.CardCode);
                var actualInstallments = allowableToBillings.Where(c => c.CardCode == firstInstallment.CardCode).OfType<InstallmentToAllowViewModel>();

                if (IsReleaseInstallmentGrouped(releaseInstallmentType) || (IsReleaseInstallmentNone(releaseInstallmentType) && sourceGroup))
                {
                    installmentsToGrouped.AddRange(actualInstallments);
                }
                else if (IsReleaseInstallmentSimple(releaseInstallmentType) || (IsReleaseInstallmentNone(releaseInstallmentType) && !sourceGroup))
                    installmentsToSimple.AddRange(actualInstallments.ToList());
            }
        }

        /// <summary>
        /// Cancels each item in its own transaction and raises progress as count done over total.
        /// View models are first turned into a MeasurementApportionment that carries only the Id,
        /// and that object performs the cancellation. An exception stops the loop, and items
        /// already committed stay cancelled.
        /// </summary>
        public void CancelBilling(IEnumerable<ICancelable> listToBill, bool cancelOnDocDate = false)
        {
            int count = listToBill.Count();
            int countCurrent = 0;

            SetOnStartProcessDoc(LanguageExtension.i18n("Cancelamento de documento"), true);

            foreach (var msrApp in listToBill)
            {
                using (var trans = TransManager.GetTrans())
                using (var conn = new ConnTrans())
                {
                    if (msrApp is MeasurementApportionmentToBillViewModel)
                    {
                        RemoveTableAdapterFieldFromViewModel(msrApp);
                        var msr = DBContractOne.CreateObject<MeasurementApportionment>();
                        msr.Id = (msrApp as MeasurementApportionmentToBillViewModel).Id;
                        msr.CancelBilling(cancelOnDocDate);
                    }
                    else
                        msrApp.CancelBilling(cancelOnDocDate);

                    conn.Commit();
                    trans.Complete();
                }

                countCurrent++;

                var percent = _percentageCalculator.CalcPercentageProcess(countCurrent, count);
                SetOnProcessDoc(percent);
            }

            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Only MeasurementApportionment instances still waiting for release are cancelled, and
        /// they are cancelled on the current date; view models and other types are filtered out by
        /// OfType.
        /// </summary>
        public void CancelPartiaRelease(IEnumerable<ICancelable> listToBill)
        {
            bool cancelOnDocDate = false;
            var msrApps = listToBill.OfType<MeasurementApportionment>().Where(c => c.IsWaitingRelease());
            CancelBilling(msrApps, cancelOnDocDate);
        }

        /// <summary>
        /// Sums GetDocumentTotal over the items; an empty sequence gives 0.
        /// </summary>
        public decimal GetDocumentsTotal(IEnumerable<IDocumentTotal> listDocumentToCalcTotal)
        {
            decimal docTotal = listDocumentToCalcTotal.Sum(c => c.GetDocumentTotal());
            return docTotal;
        }

        /// <summary>
        /// Sums GetDocTotalToAllow over the items; an empty sequence gives 0.
        /// </summary>
        public decimal GetDocTotalAfterDiscount(IEnumerable<IDocumentTotalToAllow> listDocumentToCalcTotal)
        {
            decimal docTotal = listDocumentToCalcTotal.Sum(c => c.GetDocTotalToAllow());
            return docTotal;
        }
        /// <summary>
        /// Creates and saves one apportionment for each effective apportionment of each measured
        /// line, valid on the server date, and returns them. No sales order is created and no check
        /// is made for lines without apportionments. It reads Setting, so that must already be
        /// loaded.
        /// </summary>
        public List<MeasurementApportionment> CreateMeasurementApprortionmentsByLinkedDocument(Measurement measurement, Contract contract, int installmentSequence = 0)
        {
            var service = new ApportionmentService();
            var msrAppList = new List<MeasurementApportionment>();

            DateTime currentDate = ServerDate.GetServerDate();

            foreach (var line in measurement.Lines.Where(c => c.IsMeasured()))
            {
                List<Apportionment> apportionments = service.GetEffectiveApportionments(measurement.ContractId, line.ContractLineId, currentDate);
                foreach (var apportionment in apportionments)
                {
                    MeasurementApportionment msrApp = DBContractOne.CreateObject<MeasurementApportionment>();
                    msrApp.FillBy(measurement, line, apportionment, contract, Setting, currentDate);
                    msrApp.InstallmentSequence = installmentSequence;
                    msrApp.Add();
                    msrAppList.Add(msrApp);
                }
            }
            return msrAppList;
        }

        /// <summary>
        /// Reloads the measurement by key and then, for each measured line and effective
        /// apportionment, saves a new apportionment that carries the contract header and footer. A
        /// sales order is created first unless the contract classification disables sales orders,
        /// so the saved row already holds SalesOrderDocEntry and its pre-invoice status.
        /// </summary>
        public void CreateMeasurementApprortionments(Measurement measurement, Contract contract, int installmentSequence = 0)
        {
            var notCreateSalesOrder = _contractQuery.NotCreateSalesOrderByClassification(contract.ClassificationId);

            DateTime currentDate = ServerDate.GetServerDate();
            measurement.GetByKey();

            foreach (var line in measurement.Lines.Where(c => c.IsMeasured()))
            {
                var contractLine = contract.Lines.FirstOrDefault(c => c.Id == line.ContractLineId);

                var service = new ApportionmentService();
                List<Apportionment> apportionments = service.GetEffectiveApportionments(measurement.ContractId, line.ContractLineId, currentDate);

                foreach (var apportionment in apportionments)
                {
                    MeasurementApportionment msrApp = DBContractOne.CreateObject<MeasurementApportionment>();
                    _tableAdapterHelper.DisableLog(msrApp);
                    msrApp.FillBy(measurement, line, apportionment, contract, Setting, currentDate);
                    msrApp.InstallmentSequence = installmentSequence;
                    msrApp.Header = contract.Header;
                    msrApp.Footer = contract.Footer;

                    if (!notCreateSalesOrder)
                        CreateSalesOrder(msrApp, contract, currentDate);
                    msrApp.Add();
                }
            }
        }

        /// <summary>
        /// Variant that uses the caller's server date and throws when a measured line has no
        /// effective apportionment. Each apportionment then follows one of three paths: bill at
        /// once without SAP documents, save as approved without a sales order, or create a sales
        /// order and then save.
        /// </summary>
        public void CreateMeasurementApprortionments(Measurement measurement, Contract contract, ContractLine contractLine, DateTime serverDate, int installmentSequence = 0)
        {
            var notCreateSalesOrder = _contractQuery.NotCreateSalesOrderByClassification(contract.ClassificationId);

            foreach (var line in measurement.Lines.Where(c => c.IsMeasured()))
            {
                var service = new ApportionmentService();
                List<Apportionment> apportionments = service.GetEffectiveApportionments(measurement.ContractId, line.ContractLineId, serverDate);

                if (apportionments.IsEmpty())
                    TrowExceptionApportionmentNotFound(measurement.ContractId, line.ItemCode, line.ItemName);

                foreach (var apportionment in apportionments)
                {
                    MeasurementApportionment msrApp = DBContractOne.CreateObject<MeasurementApportionment>();
                    _tableAdapterHelper.DisableLog(msrApp);
                    msrApp.FillBy(measurement, line, apportionment, contract, Setting, serverDate);
                    msrApp.InstallmentSequence = installmentSequence;
                    msrApp.Header = contract.Header;
                    msrApp.Footer = contract.Footer;

                    // Se medição marcada como não gerar fatura de venda e accrual então:
                    // é considerado faturamento acumulado para receita futura, mesmo que o "Não criar ped. de venda e accrual" do grupo do contrato esteja desmarcado.
                    // Irá transferir contabilmente para o Documento de Rascunho: Fatura Faturada de Serviços a partir do lançamento de contas a receber futuro contigenciado.
                    if (line.NotCreateSalesOrder())
                    {
                        // Set on the instance and not reset afterwards, so it also affects later
                        // billing calls on this service until another branch sets it to false.
                        NotGenerateDocSap = true;
                        msrApp.PreInvoiceStatusEnum = PreInvoiceStatusEnum.Approved;
                        // Saved before billing so the billing step can mark this stored row as
                        // billed and update it.
                        msrApp.Add();
                        AddBillingAndProvision(new List<MeasurementApportionment> { msrApp }, serverDate);
                    }
                    else if (notCreateSalesOrder)
                    {
                        NotGenerateDocSap = false;
                        msrApp.PreInvoiceStatusEnum = PreInvoiceStatusEnum.Approved;
                        msrApp.Add();
                    }
                    else
                    {
                        NotGenerateDocSap = false;
                        CreateSalesOrder(msrApp, contract, contractLine, serverDate);
                        msrApp.Add();
                    }
                }
            }
        }
        /// <summary>
        /// Builds a single apportionment with one line per effective apportionment of every
        /// measured line of the measurement. That record is then billed at once, saved as approved,
        /// or provisioned with a sales order, following the same three rules as the per-line
        /// variant.
        /// </summary>
        public void CreateMeasurementApprortionmentsGroup(Contract contract, Measurement measurement, DateTime currentDate, int installmentSequence = 0)
        {
            var notCreateSalesOrder = _contractQuery.NotCreateSalesOrderByClassification(contract.ClassificationId);

            var service = new ApportionmentService();

            MeasurementApportionment msrApp = DBContractOne.CreateObject<MeasurementApportionment>();
            msrApp.BillCalcParams = BillCalcParams;
            _tableAdapterHelper.DisableLog(msrApp);
            FillMsrApportionment(msrApp, measurement, service, contract, installmentSequence, currentDate);

            if (measurement.NotCreateSalesOrder())
            {
                NotGenerateDocSap = true;
                msrApp.PreInvoiceStatusEnum = PreInvoiceStatusEnum.Approved;
                msrApp.Add();
                // Because NotGenerateDocSap is true, the grouped billing runs inside the caller's
                // transaction rather than opening its own.
                BillGroup(new List<MeasurementApportionment> { msrApp }, currentDate);
            }
            else if (notCreateSalesOrder)
            {
                NotGenerateDocSap = false;
                msrApp.PreInvoiceStatusEnum = PreInvoiceStatusEnum.Approved;
                msrApp.Add();
            }
            else
            {
                NotGenerateDocSap = false;
                CreateSalesOrderForGroupBilling(contract, msrApp);
                msrApp.Add();
            }
        }

        /// <summary>
        /// Adds lines and recalculates the total after each measured line, then fills the header
        /// from the first apportionment found. A line with no effective apportionment throws, as do
        /// apportionments that span more than one customer or company. Series is taken from the
        /// usage-based number series only when UseDocNumberSerieWhenAllowOrder is on; otherwise it
        /// is 0.
        /// </summary>
        private void FillMsrApportionment(MeasurementApportionment measurementApportionment, Measurement measurement, ApportionmentService apportionmentService, Contract contract, int installmentSequence, DateTime serverDate)
        {
            var apportionments = new List<Apportionment>();
            foreach (var line in measurement.Lines.Where(c => c.IsMeasured()))
            {
                List<Apportionment> effectiveApportionments = apportionmentService.GetEffectiveApportionments(measurement.ContractId, line.ContractLineId, serverDate);

                if (effectiveApportionments.IsEmpty())
                    TrowExceptionApportionmentNotFound(measurement.ContractId, line.ItemCode, line.ItemName);

                apportionments.AddRange(effectiveApportionments);

                AddMsrApportionmentLines(effectiveApportionments, measurement, line, measurementApportionment);
                measurementApportionment.RecalcTotal();
            }

            var apportionment = apportionments.FirstOrDefault();
            // Only reachable when the measurement has no measured lines, because an empty list for
            // any line has already thrown.
            if (apportionment == null)
                TrowExceptionApportionmentNotFound(measurement.ContractId);

            ValidApportionmentForGroupBilling(apportionments, measurement);

            measurementApportionment.FillByHeader(measurement, apportionment, contract, installmentSequence, Setting, serverDate);
            measurementApportionment.Series = Setting.UseDocNumberSerieWhenAllowOrder ? GetDocNumberSeriesToAllowBill(measurementApportionment) : 0;
        }

        /// <summary>
        /// Adds one apportionment line per effective apportionment of a measurement line, each with
        /// logging turned off.
        /// </summary>
        private void AddMsrApportionmentLines(List<Apportionment> apportionments, Measurement measurement, MeasurementLine line, MeasurementApportionment measurementApportionment)
        {
            foreach (var apportionment in apportionments)
            {
                MeasurementApportionmentLine measurementApportionmentLine = DBContractOne.CreateObject<MeasurementApportionmentLine>();
                _tableAdapterHelper.DisableLog(measurementApportionmentLine);
                measurementApportionmentLine.FillBy(measurement, line, apportionment, Setting);
                measurementApportionment.Lines.Add(measurementApportionmentLine);
            }
        }

        private void TrowExceptionApportionmentNotFound(int contractId) =>
            throw new Exception($"Não encontrado rateio para contrato [{contractId}]. Verifique a data de vigência do rateio.");

        private void TrowExceptionApportionmentNotFound(int contractId, string itemCode, string itemName) =>
            throw new Exception($"Não encontrado rateio para contrato [{contractId}]. Item [{itemCode}]-[{itemName}]. Verifique a data de vigência do rateio.");

        /// <summary>
        /// A grouped apportionment must belong to a single customer and a single company. For
        /// example, a line split 60/40 between two card codes throws here before anything is saved.
        /// </summary>
        private void ValidApportionmentForGroupBilling(List<Apportionment> apportionments, Measurement measument)
        {
            var cardCodeCount = apportionments.GroupBy(c => c.CardCode).Count();
            if (cardCodeCount > 1)
                throw new Exception($"Não é permitido faturamento agrupado para rateio com parceiros de negócio distintos. Contrato: [{measument.ContractId}].");

            var companyCount = apportionments.GroupBy(c => c.CompanyId).Count();
            if (companyCount > 1)
                throw new Exception($"Não é permitido faturamento agrupado para rateio com filiais distintas. Contrato: [{measument.ContractId}].");
        }


        /// <summary>
        /// Builds a Billing with sequence code 0, which is not saved itself, only to insert the SAP
        /// sales order. The order's DocEntry and pre-invoice status are copied onto the
        /// apportionment. Series follows the same setting rule as for grouped apportionments.
        /// </summary>
        private void CreateSalesOrder(MeasurementApportionment measurementApportionment, Contract contract, DateTime currentDate)
        {
            var billing = DBContractOne.CreateObject<Billing>();
            int seriesId = Setting.UseDocNumberSerieWhenAllowOrder ? GetDocNumberSeriesToAllowBill(measurementApportionment) : 0;

            billing.FillByMsrApportionment(measurementApportionment, Setting, (short)0, seriesId);
            billing.AddBillingLine(measurementApportionment, currentDate);
            billing.BillCalcParams = BillCalcParams;

            measurementApportionment.SalesOrderDocEntry = billing.InsertSalesOrder(contract, Setting);
            measurementApportionment.PreInvoiceStatusEnum = billing.PreInvoiceStatus;
        }

        /// <summary>
        /// Same as above, but the order goes through OrderProvisionServiceDiApi, which receives the
        /// contract, the contract line and Setting; the returned DocEntry and status are stored on
        /// the apportionment.
        /// </summary>
        private void CreateSalesOrder(MeasurementApportionment measurementApportionment, Contract contract, ContractLine contractLine, DateTime serverDate)
        {
            var repository = new SboRepository();
            var provisionHelper = new ProvisionHelper();

            var billing = DBContractOne.CreateObject<Billing>();

            int seriesId = Setting.UseDocNumberSerieWhenAllowOrder ? GetDocNumberSeriesToAllowBill(measurementApportionment) : 0;

            billing.FillByMsrApportionment(measurementApportionment, Setting, (short)0, seriesId);
            billing.AddBillingLine(measurementApportionment, serverDate);
            billing.BillCalcParams = BillCalcParams;

            var provisionParams = CreateProvisionParams(contract, contractLine);

            IOrderProvisionReturn provisionServiceReturn = new OrderProvisionServiceDiApi(provisionParams, provisionHelper, repository).ProvisionSalesOrder(billing);

            measurementApportionment.SalesOrderDocEntry = provisionServiceReturn.DocEntry;
            measurementApportionment.PreInvoiceStatusEnum = provisionServiceReturn.PreInvoiceStatus;
        }

        /// <summary>
        /// The grouped apportionment provisions its sales order through
        /// MeasurementApportionmentProvisoinSbo, and the resulting DocEntry and status are stored
        /// on it.
        /// </summary>
        private void CreateSalesOrderForGroupBilling(Contract contract, MeasurementApportionment measurementApportionment)
        {
            var provisionService = new MeasurementApportionmentProvisoinSbo();
            var orderProvision = provisionService.Provisione(contract, measurementApportionment, Setting);

            measurementApportionment.SalesOrderDocEntry = orderProvision.DocEntry;
            measurementApportionment.PreInvoiceStatusEnum = orderProvision.PreInvoiceStatus;
        }

        /// <summary>
        /// Wraps one grouped billing pass in start and end events; the progress index restarts at
        /// 0.
        /// </summary>
        private void BillGrouped(IEnumerable<MeasurementApportionment> listToBill, DateTime currentDate)
        {
            if (listToBill.IsEmpty())
                return;

            RestartCurrentIndexToBill();

            SetOnStartProcessDoc("Faturamento de parcelas".i18n(), true);
            BillGroup(listToBill.ToList(), currentDate);
            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Bills one apportionment per transaction, grouping by contract so the future-delivery
        /// classification is queried once per contract. An apportionment whose source measurement
        /// is cancelled throws and stops the rest of the run, while earlier ones stay billed.
        /// </summary>
        private void BillSimple(IEnumerable<MeasurementApportionment> listToBill, DateTime currentDate)
        {
            if (listToBill.IsEmpty())
                return;

            RestartCurrentIndexToBill();
            SetOnStartProcessDoc("Faturamento de parcelas".i18n(), true);

            var percent = 0;
            var groupByContractId = listToBill.GroupBy(c => c.ContractId).ToList();
            foreach (var group in groupByContractId)
            {
                var firstLineGroup = group.FirstOrDefault();
                if (firstLineGroup == null)
                    continue;

                var IsFutureDeliveyInvoice = _contractQuery.IsClassificationFutureDeliveyInvoice(firstLineGroup.ContractId);

                foreach (var msrApp in group)
                {
                    if (_measurementQuery.IsMeasurementStatus(msrApp.MeasurementId, MeasurementStatusEnum.Canceled))
                        throw new Exception("Não é possível faturar registro referente ao contrato [{0}]. Medição de origem está cancelada.".i18n(msrApp.ContractId));

                    // Strips view-only columns before the apportionment is billed and saved.
                    RemoveTableAdapterFieldFromViewModel(msrApp);
                    msrApp.FutureDeliveyInvoice = IsFutureDeliveyInvoice;
                    percent = _percentageCalculator.CalcPercentageProcess(listToBill, msrApp);
                    BillSimple(msrApp, percent, currentDate);
                }
            }

            SetOnEndProcessDoc();
        }

        /// <summary>
        /// Resets the retry budget, bills the single apportionment in its own transaction, then
        /// reports progress.
        /// </summary>
        private void BillSimple(MeasurementApportionment msrApp, int percent, DateTime currentDate)
        {
            RestartCountError();
            Bill(new List<MeasurementApportionment> { msrApp }, currentDate);
            SetOnProcessDoc(percent);
        }

        /// <summary>
        /// Creates a billing linked to an existing SAP document number without provisioning
        /// anything. It opens no transaction, checks that every apportionment may be billed, and
        /// may close the contract.
        /// </summary>
        public Billing Bill(int docEntry, List<MeasurementApportionment> msrApprotionmentList, DateTime currentDate)
        {
            var billing = DBContractOne.CreateObject<Billing>();
            msrApprotionmentList.ForEach(msrApp => msrApp.AssertBillingAllowed());

            billing.FillByMsrApportionment(msrApprotionmentList, Setting, currentDate);
            CloseContractIfAmountFinalized(billing.ContractId);

            billing.DocEntry = docEntry;
            billing.Add();

            return billing;
        }

        /// <summary>
        /// Bills a list in one transaction. A COMException rolls back this attempt and hands off to
        /// the retry handler.
        /// </summary>
        private void Bill(List<MeasurementApportionment> msrApprotionmentList, DateTime currentDate)
        {
            try
            {
                using (var trans = TransManager.GetTrans())
                using (var conn = new ConnTrans())
                {
                    AddBillingAndProvision(msrApprotionmentList, currentDate);
                    conn.Commit();
                    trans.Complete();
                }
            }
            catch (COMException ex)
            {
                NotifyExceptionOnBill(ex, msrApprotionmentList, currentDate);
            }
        }

        /// <summary>
        /// Retries by reloading the apportionments and billing again, which nests another
        /// transaction attempt. CountError starts at 0, so after the first attempt and 15 retries
        /// have all failed, the 16th failure throws. Progress shows the attempt number and the
        /// sales order of the first item.
        /// </summary>
        private void NotifyExceptionOnBill(COMException ex, List<MeasurementApportionment> msrApprotionmentList, DateTime currentDate)
        {
            if (CountError >= 15)
            {
                throw new COMException($"Erro ao faturar no SAP. Qtd. de tentativas: {CountError}. Total geral de tentativas: {CountErrorTotal}. {ex.Message}.");
            }

            IncrementCountError();
            IncrementCountErrorTotal();

            int percent = 0;
            bool showProgressBar = true;
            SetOnProcessDoc(percent, showProgressBar, $"Tentativa {CountError} de faturamento de pedido de venda [{msrApprotionmentList.FirstOrDefault()?.SalesOrderDocEntry}].");

            // Reloading drops in-memory changes made by the failed attempt before the retry.
            msrApprotionmentList.ForEach(c => c.GetByKey());
            Bill(msrApprotionmentList, currentDate);
        }

        /// <summary>
        /// Grouped counterpart: each element is a dynamic {msrApp, cnt} pair. It reloads each
        /// msrApp and bills the group again, with the same limit of 15 retries.
        /// </summary>
        private bool NotifyExceptionOnBillGroup(COMException ex, IGrouping<object, dynamic> grouping, DateTime currentDate)
        {
            if (CountError >= 15)
            {
                throw new COMException($"Erro ao faturar agrupado no SAP. Qtd. de tentativas: {CountError}. Total geral de tentativas: {CountErrorTotal}. {ex.Message}");
            }

            IncrementCountError();
            IncrementCountErrorTotal();

            int percent = 0;
            bool showProgressBar = true;
            SetOnProcessDoc(percent, showProgressBar, $"Tentativa {CountError} de faturamento agrupado para contrato [{grouping.FirstOrDefault()?.msrApp.ContractId}]");

            grouping
                .ToList()
                .ForEach(msrAppGroup => msrAppGroup.msrApp.GetByKey());

            return BillGroup(grouping, currentDate);
        }


        /// <summary>
        /// Loads the measurement of each apportionment that ends in PaymentProvisioned status and
        /// marks those measurements as provisioned in billing.
        /// </summary>
        private void SetProvision(List<MeasurementApportionment> msrApprotionmentList)
        {
            var listMsrIds = msrApprotionmentList
                .Where(c => c.StatusId == (int)MeasurementApportionmentStatusEnum.PaymentProvisioned)
                .Select(x => DBContractOne.GetByKey<Measurement>(x.MeasurementId))
                .ToList();
            
            Measurement.SetProvisionedInBilling(listMsrIds);
        }

        /// <summary>
        /// Dynamic overload used for the grouped path, where the list comes from the anonymous
        /// grouping elements.
        /// </summary>
        private void SetProvision(List<dynamic> msrApprotionmentList)
        {
            var listMsrIds = msrApprotionmentList
                .Where(c => c.StatusId == (int)MeasurementApportionmentStatusEnum.PaymentProvisioned)
                .Select(x => DBContractOne.GetByKey<Measurement>(x.MeasurementId))
                .ToList();

            Measurement.SetProvisionedInBilling(listMsrIds);
        }


        /// <summary>
        /// Closes the contract when its query says it should close at zero balance.
        /// CloseContractIfNotPending decides whether to close, and the contract is saved either
        /// way.
        /// </summary>
        private void CloseContractIfAmountFinalized(int contractId)
        {
            var query = new ContractQuery();
            if (query.CloseWhenBalanceIsZero(contractId))
            {
                var contract = GetContractWihtLines(contractId);
                contract.CloseContractIfNotPending();
                contract.Update();
            }
        }

        public bool IsReleaseInstallmentGrouped(int type) => type == (int)eReleaseInstallment.Group;
        public bool IsReleaseInstallmentSimple(int type) => type == (int)eReleaseInstallment.Simple;
        public bool IsReleaseInstallmentNone(int type) => type == (int)eReleaseInstallment.None;

        /// <summary>
        /// Copies the SAP-flagged user fields of a contract line onto a sales order line. A
        /// mandatory field with no value throws; an empty optional field is skipped. Names get the
        /// domain prefix before the DI API field lookup.
        /// </summary>
        public void FillUserFieldsInSalesOrderLine(Document_Lines salesOrdeLine, ContractLine contractLine)
        {
            var userFieldDList = contractLine?.UserFields.Where(c => c.OnSap);
            foreach (var userFieldD in userFieldDList)
            {
                if (userFieldD.Mandatory && (userFieldD.Value.IsNull() || userFieldD.Value.To<string>().IsEmpty()))
                    throw new Exception("Campo de usuário [" + userFieldD.FieldDescription + "] não informado no contrato");

                if (userFieldD.Value.IsNull() || userFieldD.Value.To<string>().IsEmpty())
                    continue;

                string fieldName = ContractOne.Domain.Prefix.UserFieldName(userFieldD.FieldName);
                salesOrdeLine.UserFields.Fields.Item(fieldName).Value = userFieldD.Value;
            }
        }

        /// <summary>
        /// Bundles the contract, the contract line and the current Setting for the DI API
        /// sales-order provision.
        /// </summary>
        private OrderProvisionServiceParams CreateProvisionParams(Contract contract, ContractLine contractLine)
        {
            return new OrderProvisionServiceParams
            {
                Contract = contract,
                ContractLine = contractLine,
                Setting = Setting
            };
        }

        /// <summary>
        /// Saves a billing for the list, checks each apportionment is released and, unless
        /// NotGenerateDocSap is set, runs the payment provision. Each apportionment then gets the
        /// billing's DocEntry and Id and is saved as billed, and finally the measurements are
        /// marked provisioned. Validation runs after the billing row has been added, so a failure
        /// there relies on the surrounding transaction to undo it.
        /// </summary>
        private void AddBillingAndProvision(List<MeasurementApportionment> msrApprotionmentList, DateTime currentDate)
        {
            var billing = AddBilling(msrApprotionmentList, currentDate);
            billing.BillCalcParams = BillCalcParams;
            ValidateMeasurementAndApportionmentForBilling(msrApprotionmentList);

            if (!NotGenerateDocSap)
                billing.PaymentProvision(Setting, currentDate);

            msrApprotionmentList.ForEach(c => {
                RemoveTableAdapterFieldFromViewModel(c);
                _tableAdapterHelper.DisableLog(c);
                c.DocEntry = billing.DocEntry;
                c.SetBilled(billing.Id);
                c.SetModifyState();
                c.Update();
            });

            SetProvision(msrApprotionmentList);
        }

        
        /// <summary>
        /// Grouped counterpart: it bills every msrApp of the group into one billing, using the
        /// first one for header data, lines and the future-delivery classification. It returns
        /// false for a group with no elements and true otherwise.
        /// </summary>
        private bool AddBillingAndProvision(IGrouping<object, dynamic> grouping, DateTime currentDate)
        {
            var msrApprotionmentList = grouping
                .Select(group => group.msrApp)
                .ToList();

            var measurementApp = grouping.FirstOrDefault()?.msrApp;
            // The first apportionment's lines are filled before its header feeds the billing.
            measurementApp?.FillLines();
            if (measurementApp == null)
                return false;

            measurementApp.FutureDeliveyInvoice = _contractQuery.IsClassificationFutureDeliveyInvoice(measurementApp.ContractId);

            var billing = AddBilling(msrApprotionmentList, measurementApp, grouping, currentDate);

            if (!NotGenerateDocSap)
                billing.PaymentProvisionGroup(Setting, currentDate);

            msrApprotionmentList.ForEach(c => {
                RemoveTableAdapterFieldFromViewModel(c);
                _tableAdapterHelper.DisableLog(c);
                c.DocEntry = billing.DocEntry;
                c.SetBilled(billing.Id);
                
                #region Status pré-fatura
                c.SetModifyState();
                
                #endregion

                c.Update();
            });

            SetProvision(msrApprotionmentList);
            return true;
        }


        /// <summary>
        /// Throws one exception whose message has one line per contract, listing the apportionment
        /// ids of that contract that are not released for billing. Nothing is thrown when every
        /// item is allowed.
        /// </summary>
        private static void ValidateMeasurementAndApportionmentForBilling(List<MeasurementApportionment> msrApps)
        {
            var officeNotAllowed = msrApps.Where(c => !c.IsAllowedToBilling()).ToList();
            if (officeNotAllowed.Count > 0)
                throw new MeasurementApportionmentNotReleasedForBillingException(string.Join(Environment.NewLine, officeNotAllowed.GroupBy(m => m.ContractId)
                                                                                                                    .Select(g => new MeasurementApportionmentNotReleasedForBillingException(g.Key, g.Select(m => m.Id)).Message)));
        }

        /// <summary>
        /// Creates and saves a billing from the whole list after every apportionment passes
        /// AssertBillingAllowed. Finished contracts are closed only when SAP documents are
        /// generated.
        /// </summary>
        private Billing AddBilling(List<MeasurementApportionment> msrApprotionmentList, DateTime currentDate)
        {
            var billing = DBContractOne.CreateObject<Billing>();
            _tableAdapterHelper.DisableLog(billing);
            msrApprotionmentList.ForEach(msrApp => msrApp.AssertBillingAllowed());

            billing.FillByMsrApportionment(msrApprotionmentList, Setting, currentDate);
            if (!NotGenerateDocSap)
                CloseContractIfAmountFinalized(billing.ContractId);

            billing.Add();

            return billing;
        }

        /// <summary>
        /// Builds one billing for a group. DocTotal, DiscTotal and HeaderDisc are summed over the
        /// group; for example, two DocTotals of 100 and 50 give 150. The header percentage is
        /// derived by the billing from those three sums. Header fields and the placeholder texts
        /// come from the first apportionment only. Each element then adds one billing line and
        /// advances the shared progress index.
        /// </summary>
        private Billing AddBilling(
            List<dynamic> msrApprotionmentList,
            dynamic measurementApp,
            IGrouping<object, dynamic> grouping,
            DateTime currentDate)
        {
            var billing = DBContractOne.CreateObject<Billing>();
            var docTotal = msrApprotionmentList.Sum(c => (decimal)c.DocTotal);
            var discTotal = msrApprotionmentList.Sum(c => (decimal)c.DiscTotal);
            var headerDisc = msrApprotionmentList.Sum(c => (decimal)c.HeaderDisc);
            var headerDiscPerc = billing.CalcHeaderDiscPerc(headerDisc, discTotal, docTotal);

            _tableAdapterHelper.DisableLog(billing);


            FillBilling(billing, measurementApp, currentDate);
            billing.BillCalcParams = BillCalcParams;
            billing.DocTotal = docTotal;
            billing.DiscTotal = discTotal;
            billing.HeaderDisc = headerDisc;
            billing.HeaderDiscPerc = headerDiscPerc;

            UpdateHeaderAndFooterMsrApportionment(measurementApp);

            foreach (var msrApp in grouping)
            {
                var _msrApp = msrApp.msrApp;
                var billingLine = DBContractOne.CreateObject<BillingLine>();
                _tableAdapterHelper.DisableLog(billingLine);
                billingLine.FillBy(_msrApp);
                billing.Lines.Add(billingLine);
                _msrApp.AssertBillingAllowed();

                // The index is not rewound on retries, so a retried group counts its elements
                // again; the cap below keeps any reported percent at 100 or below.
                CurrentIndexToBill++;
                var percent = _percentageCalculator.CalcPercentageProcess(CurrentIndexToBill, QtdOfDocumentsToBill);

                if (!NotGenerateDocSap)
                {
                    if (percent > 100)
                        percent = 100;

                    SetOnProcessDoc(percent);
                }

                // Runs once per line, so a contract appearing on several lines is checked each
                // time.
                if (!NotGenerateDocSap)
                    CloseContractIfAmountFinalized(billingLine.ContractId);


            }


            billing.Add();

            return billing;
        }

        /// <summary>
        /// Throws on the first apportionment whose stored status is not BillingAllowed; an Id with
        /// no row throws from the lookup.
        /// </summary>
        public void ValidInstallmentOpen(IEnumerable<MeasurementApportionment> msrApportionments)
        {
            foreach (var msrApp in msrApportionments)
            {
                if (!this.IsMsrApportionmentStatuOpenOnDb(msrApp.Id))
                    throw new Exception($"Rateio da medição Nº [{msrApp.Id}] não está com status liberada para faturamento");
            }
        }


        /// <summary>
        /// Reads only the status column, aliased to IntColumn so it maps onto TableAdapterInt. A
        /// missing row throws; otherwise the method returns true only for BillingAllowed.
        /// </summary>
        public bool IsMsrApportionmentStatuOpenOnDb(int msrApportionmentId)
        {
            var msr = DBContractOne.CreateObject<MeasurementApportionment>();
            var query = new TableQuery(msr, false, "T0");
            query.Fields.Add(msr.Collumns[MeasurementApportionment.FieldsName.StatusId]);
            query.Where.Add(new QueryParam(msr.Collumns[MeasurementApportionment.FieldsName.Id], msrApportionmentId));
            msr.Collumns[MeasurementApportionment.FieldsName.StatusId].Alias = TableAdapterInt.FieldsName.IntColumn;

            var result = msr.FillCollection<TableAdapterInt>(query).FirstOrDefault();

            if (result == null)
                throw new Exception($"Não encontrado rateio da medição com código [{msrApportionmentId}]");

            return ((int)MeasurementApportionmentStatusEnum.BillingAllowed) == result.IntColumn;
        }

        /// <summary>
        /// Loads a contract by Id and throws when no contract with that Id exists.
        /// </summary>
        public Contract GetContractWihtLines(int contractId)
        {
            var contract = DBContractOne.CreateObject<Contract>();
            contract.Id = contractId;
            contract.SetDisableCollectionChangedEnable();

            if (!contract.GetByKey())
                throw new Exception($"Contrato com número [{contractId}] não encontrato");

            return contract;
        }

        public int GetDocNumberSeriesToAllowBill(MeasurementApportionment msrApportionment)
        {
            //Obte a primeira linha do rateio da medição, para saber o Uso, pois para o mesmo contrato 
            //os itens podem ter Usos diferentes. Na medição a cada item é possível escolher 
            //a conta contabil de serviço e sobrepor seus usos, assim no faturamento consegue filtrar por
            //contrato, por UsoId e por CompanyId para trazer a Serie do Documento certa.
            var usageId = msrApportionment.Lines.Count > 0
                ? msrApportionment.Lines.First().UsageId
                : msrApportionment.UsageId;

            // Looks up the series by company and usage.
            var serie = GetSerieByUsage(msrApportionment.CompanyId, usageId);

            //Valida serie do documento está atribuida a companhia e ao uso
            if(serie.Id == 0 && Verify.IsBrCompany())
            {
                var companySource = DBContractOne.GetByKey<CompanySource>(msrApportionment.CompanyId);
                throw new OrderDocumentNumberSerieNotConfiguredException(companySource.CompanyName);
            }
                

            return serie.Series;
        }

        /// <summary>
        /// Returns the first series for the company and usage pair, or the new unsaved object when
        /// none exists, so callers never receive null.
        /// </summary>
        public OrderDocumentNumberSerie GetSerieByUsage(int companySouceId, int usageId)
        {
            var obj = DBContractOne.CreateObject<OrderDocumentNumberSerie>();

            var query = new TableQuery(obj, false);
            query.Where.Add(new QueryParam(obj.Collumns[OrderDocumentNumberSerie.FieldsName.CompanyId], companySouceId));
            query.Where.Add(new QueryParam(obj.Collumns[OrderDocumentNumberSerie.FieldsName.UsageId], usageId));

            return obj.FillCollection<OrderDocumentNumberSerie>(query).FirstOrDefault() ?? obj;
        }

        /// <summary>
        /// Reassigns the SAP invoice of a billing. This is allowed only while the billing is
        /// PaymentProvisioned and has no attached sales order, and only when the given DocEntry
        /// exists among SAP invoices.
        /// </summary>
        public void ChangeDocEntry(int billingId, int docEntry)
        {
            var billing = DBContractOne.GetByKey<Billing>(billingId, "fatura");

            if (!billing.IsStatusPaymentProvisioned())
                throw new BillingCannotChangeDocEntryException();

            if (billing.HasSalesOrderAtached())
                throw new InvoiceModificationNotAllowedException();

            var sboDoc = _sboRepository.CreateDocument(BoObjectTypes.oInvoices);

            if (!_sboRepository.GetByKey(sboDoc, docEntry))
                throw new SboDocumentDoesntFoundException(docEntry);

            billing.DocEntry = docEntry;
            billing.Update();
        }

        /// <summary>
        /// All three raisers do nothing when no handler is attached.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true) =>
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(ZERO, description, showProgressBar));

        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true) =>
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar));

        /// <summary>
        /// The percent is passed as given; the status-bar text travels separately from the empty
        /// description.
        /// </summary>
        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "") =>
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar, textOnStatusBar));

    }
}
