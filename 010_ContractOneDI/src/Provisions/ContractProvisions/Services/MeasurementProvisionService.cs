/*
 * Turns approved measurements into provision documents and also undoes them. Each public entry
 * point fires a start event, walks the provisions, reports progress and fires an end event. Each
 * measurement is loaded and checked to be approved with an approved purchase order. It then gets a
 * tax model or is prevalidated, becomes a document through the invoice service, and is saved
 * inside a transaction scope together with its installments. Grouped provisioning builds one
 * document per key of card, due date, company, project, GroupNum, payment method and, optionally,
 * contract, and it writes group registers. The cancel path uses those registers to cancel a whole
 * group by DocEntry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using ContractOne.Common.Helpers;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Measurements;
using ContractOne.DI.Contracts.Measurements.Repositories;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Provisions.Repositories;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.ApprovationSbo;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.TaxModelUsers;
using Obberel.DI;
using SAPbobsCOM;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Provisions.ContractProvisions.Services
{
    
    public class MeasurementProvisionService : IMeasurementProvisionService
    {
        /// <summary>
        /// Holds the DocEntry returned when the first measurement of a group adds the document.
        /// Later ProvisionGroup calls with isFirsttTime false copy this value, so the first call
        /// for a group must come before the others on the same instance.
        /// </summary>
        private int DOCENTRY = 0;

        private const int ZERO = 0;
        private readonly IMeasurementRepository _measurementRepository;
        private readonly IMeasurementProvisionRepository _measurementProvisionRepository;
        private readonly IInstallmentRepository _installmentRepository;
        private readonly IMeasurementProvisionInvoiceService _measurementProvisionInvoiceService;
        private readonly IMeasurementService _measurementService;
        private readonly IPurchaseTaxModelUserService _purchaseTaxModelUserService;
        private readonly IPercentageCalculator _percCalculator;
        private readonly ITableAdapterHelper _tableAdapterHelper;
        private readonly IMeasurementProvisionGroupRegisterService _measurementProvisionGroupRegisterService;

        /// <summary>
        /// QtdTotal and RowIndex feed the progress percentage, and SetPercentageFields resets them
        /// at the start of each public batch.
        /// </summary>
        private int QtdTotal { get; set; }
        private int RowIndex { get; set; }

        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;

        public MeasurementProvisionService(IMeasurementRepository measurementRepository,
                                           IMeasurementProvisionRepository measurementProvisionRepository,
                                           IInstallmentRepository installmentRepository,
                                           IMeasurementProvisionInvoiceService measurementProvisionInvoiceService,
                                           IMeasurementService measurementService,
                                           IPurchaseTaxModelUserService purchaseTaxModelUserService,
                                           IPercentageCalculator percCalculator,
                                           ITableAdapterHelper tableAdapterHelper,
                                           IMeasurementProvisionGroupRegisterService measurementProvisionGroupRegisterService)
        {
            _measurementRepository = measurementRepository;
            _measurementProvisionRepository = measurementProvisionRepository;
            _installmentRepository = installmentRepository;
            _measurementProvisionInvoiceService = measurementProvisionInvoiceService;
            _measurementService = measurementService;
            _purchaseTaxModelUserService = purchaseTaxModelUserService;
            _percCalculator = percCalculator;
            _tableAdapterHelper = tableAdapterHelper;
            _measurementProvisionGroupRegisterService = measurementProvisionGroupRegisterService;
        }

        /// <summary>
        /// Must run before ProvisionMeasurements so that RowIndex counts from zero against the
        /// batch size. For example, with 4 provisions the calculator receives 2 of 4 after the
        /// second row.
        /// </summary>
        private void SetPercentageFields(int qtdTotal)
        {
            QtdTotal = qtdTotal;
            RowIndex = ZERO;
        }

        public List<MeasurementProvision> GetMeasurementProvisions(IProvisionFilter filters)
        {
            var result = _measurementProvisionRepository.GetMeasurementProvisions(filters);

            return result;
        }

        public void ProvisionMeasurementsApproveds(List<MeasurementProvision> provisions, IProvisionParam provisionParam)
        {
            SetPercentageFields(provisions.Count);
            SetOnStartProcessDoc("Aguarde...".i18n(), false);
            ProvisionMeasurements(provisions, provisionParam);
            SetOnEndProcessDoc("", true);
        }

        public void ProvisionMeasurementsApprovedsGroup(List<MeasurementProvision> provisions, IProvisionParam provisionParam, Setting setting)
        {
            SetPercentageFields(provisions.Count);
            SetOnStartProcessDoc("Aguarde...".i18n(), false);

            // When the setting says to consider the partner release parameter, provisions are
            // first split by partner. Otherwise they are all grouped.
            if (setting.ConsiderParameterReleaseInstallmentInProvision)
            {
                ProvisionMeasurementsApprovedsByBusinessParam(provisions, provisionParam, setting);
            }
            else
            {
                ProvisionMeasurementsGroup(provisions, provisionParam, setting);
            }

            SetOnEndProcessDoc("", true);

        }

        /// <summary>
        /// Looks up the release type once per CardCode, taking the first provision of the group
        /// because all of them share that code. Simple partners get one document per measurement,
        /// while None, Group and any other value go to grouping. Individual provisions run before
        /// grouped ones. For example, card X set to Simple and card Y set to Group give X's
        /// measurements separate documents, and Y's are then grouped.
        /// </summary>
        private void ProvisionMeasurementsApprovedsByBusinessParam(List<MeasurementProvision> provisions, IProvisionParam provisionParam, Setting setting)
        {
            var provisionGroups = provisions.GroupBy(c => c.CardCode);            
            var provisionIndividuals = new List<MeasurementProvision>();
            var provisionGrouped = new List<MeasurementProvision>();

            foreach (var provisionGroup in provisionGroups)
            {
                var provision = provisionGroup.FirstOrDefault();

                var businessPartnerService = new BusinessPartnerService();
                int releaseType = businessPartnerService.GetReleaseInstallmentType(provision.CardCode);

                switch (releaseType)
                {
                    case (int)eReleaseInstallment.None:
                    case (int)eReleaseInstallment.Group:
                        provisionGrouped.AddRange(provisionGroup);
                        break;
                    case (int)eReleaseInstallment.Simple:
                        provisionIndividuals.AddRange(provisionGroup);
                        break;
                    default:
                        provisionGrouped.AddRange(provisionGroup);
                        break;
                }
            }

            ProvisionMeasurements(provisionIndividuals, provisionParam);

            ProvisionMeasurementsGroup(provisionGrouped, provisionParam, setting);

        }

        /// <summary>
        /// The keys are anonymous objects cast to object. Anonymous types compare by their field
        /// values, so rows with equal fields share a group. DueDate.Date drops the time of day, so
        /// two due times on the same day fall into one group.
        /// </summary>
        private IEnumerable<IGrouping<object, MeasurementProvision>> GetMeasurementProvisionDtoGroup(List<MeasurementProvision> msrApportionments, Setting setting)
        {
            if (setting.ConsiderCntInGroupProvision)
            {
                return msrApportionments.GroupBy(c => (object)new
                {
                    c.CardCode, c.DueDate.Date, c.CompanyId, c.ProjectId, c.GroupNum, c.PaymentMethod, c.ContractId
                });
            }
            else
            {
                return msrApportionments.GroupBy(c => (object)new
                {
                    c.CardCode, c.DueDate.Date, c.CompanyId, c.ProjectId, c.GroupNum, c.PaymentMethod
                });
            }
        }

        /// <summary>
        /// provisionParam is shared across rows. When UseSequenceByTaxModel is set, its
        /// PurchaseTaxModelUser is replaced for each measurement before CreateInvoice reads it.
        /// </summary>
        public void ProvisionMeasurements(List<MeasurementProvision> provisions, IProvisionParam provisionParam)
        {
            foreach (var provision in provisions)
            {
                RowIndex++;
                var measurement = _measurementService.GetByKey(provision.Id);
                // A failed check throws and stops the loop, so later provisions are left
                // unprocessed.
                ValidOnProvision(measurement, provision);

                if (provisionParam.UseSequenceByTaxModel)
                    provisionParam.PurchaseTaxModelUser = GetPurchaseTaxModelUser(measurement.CompanyId, measurement.Id);
                else
                    provision.ValitBeforeProvision();

                var document = _measurementProvisionInvoiceService.CreateInvoice(provisionParam, measurement, provision);
                Provision(measurement, document);

                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(RowIndex, QtdTotal));
            }
        }

        /// <summary>
        /// For each group key, scans the whole provision list and keeps the provisions that match
        /// it. For example, A and B sharing a card and due date plus C with another card give two
        /// passes: the first collects A and B, the second only C. striSetpIndex points at the
        /// measurement just added, so validation and the tax lookup use that measurement. Both the
        /// index and the list reset after each group.
        /// </summary>
        private void ProvisionMeasurementsGroup(List<MeasurementProvision> provisions, IProvisionParam provisionParam, Setting setting)
        {
            var striSetpIndex = 0;
            var measurements = new List<Measurement>();
            var provisionGroups = GetMeasurementProvisionDtoGroup(provisions,setting).ToList();

            foreach (var provisionGroup in provisionGroups)
            {
                foreach (var provision in provisions)
                {
                    if (!HasMatchingProvision(provision, provisionGroup, setting))
                        continue;

                    measurements.Add(_measurementService.GetByKey(provision.Id));

                    ValidOnProvision(measurements[striSetpIndex], provision);

                    if (provisionParam.UseSequenceByTaxModel)
                        provisionParam.PurchaseTaxModelUser = GetPurchaseTaxModelUser(measurements[striSetpIndex].CompanyId, measurements[striSetpIndex].Id);
                    else
                        provision.ValitBeforeProvision();

                    striSetpIndex++;
                }

                // One document per group is built from the purchase order ids of all the collected
                // measurements.
                var document = _measurementProvisionInvoiceService.CreateInvoiceGroup(provisionParam, measurements.Select(x => x.PurchaseOrderId), provisions.FirstOrDefault(), measurements.FirstOrDefault());

                bool isFirsttTime = true;
                // Appends each measurement id to the document comments; ids 7 and 9, for instance,
                // add " [7] [9]".
                foreach (var item in measurements)
                {
                    document.Comments += $" [{item.Id}]";
                }
                // Only the first ProvisionGroup call adds the document. isFirsttTime turns false
                // after that call, so the rest reuse the DocEntry kept in DOCENTRY.
                foreach (var measurement in measurements)
                {
                    ProvisionGroup(measurement, document, isFirsttTime, MeasurementStatusInvoiceEnum.Approved);
                    if (isFirsttTime) isFirsttTime = false;
                }

                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(RowIndex, QtdTotal));
                measurements.Clear();
                striSetpIndex = 0;
            }
        }

        /// <summary>
        /// A null provision never matches any group.
        /// </summary>
        private bool HasMatchingProvision(MeasurementProvision provision, IEnumerable<MeasurementProvision> provisionsGroup, Setting setting)
        {
            if (provision == null) return false;

            return provisionsGroup.Any(x => IsValidMatch(x, provision, setting));
        }

        /// <summary>
        /// Repeats the grouping key as field-by-field comparisons, including ContractId only under
        /// the same setting. A provision therefore matches a group exactly when it would have been
        /// grouped under that key. A null CardCode on either side never matches.
        /// </summary>
        private bool IsValidMatch(MeasurementProvision x, MeasurementProvision provision, Setting setting)
        {
            if (x == null || x.CardCode == null || provision.CardCode == null)
                return false;

            if (!x.CardCode.Equals(provision.CardCode))
                return false;

            if (x.DueDate.Date != provision.DueDate.Date)
                return false;

            if (x.CompanyId != provision.CompanyId)
                return false;

            if (x.ProjectId != provision.ProjectId)
                return false;

            if (x.GroupNum != provision.GroupNum)
                return false;

            if (x.PaymentMethod != provision.PaymentMethod)
                return false;

            if (setting.ConsiderCntInGroupProvision && x.ContractId != provision.ContractId)
                return false;

            return true;
        }

        /// <summary>
        /// The document is added first, and the measurement and its installments are only updated
        /// once that call returns. Any exception rolls back the connection transaction and is
        /// rethrown, so scope.Complete is not reached.
        /// </summary>
        public void Provision(Measurement measurement, Documents document)
        {
            using (var scope = TransManager.GetTrans())
            {
                using (var connTrans = new ConnTrans())
                {
                    try
                    {
                        var sboReturn = _measurementProvisionInvoiceService.AddDocument(measurement, document);

                        measurement.SetProvisioned();

                        // Status and DocEntry come from the add result, which lets
                        // SetInstallmentsDocEntry copy the new DocEntry afterwards.
                        measurement.StatusInvoiceEnum = sboReturn.MeasurementStatusInvoice;
                        measurement.DocEntry = sboReturn.DocEntry;

                        measurement.SetModifyState();
                        _measurementRepository.Update(measurement);

                        SetInstallmentsDocEntry(measurement);

                        connTrans.Commit();
                    }
                    catch (Exception err)
                    {
                        connTrans.RollBack();
                        throw err;
                    }

                }

                scope.Complete();
            }
        }

        /// <summary>
        /// Unlike Provision, this takes the status from the caller and the DocEntry from the shared
        /// DOCENTRY field, and it writes a group register row for each measurement.
        /// </summary>
        public void ProvisionGroup(Measurement measurement, Documents document, bool isFirsttTime, MeasurementStatusInvoiceEnum measurementStatusInvoiceEnum)
        {
            using (var scope = TransManager.GetTrans())
            {
                using (var connTrans = new ConnTrans())
                {
                    try
                    {
                        if (isFirsttTime)
                        {
                            var sboReturn = _measurementProvisionInvoiceService.AddDocument(measurement, document);
                            DOCENTRY = sboReturn.DocEntry;
                        }

                        measurement.SetProvisioned();

                        measurement.StatusInvoiceEnum = measurementStatusInvoiceEnum;
                        measurement.DocEntry = DOCENTRY;

                        measurement.SetModifyState();
                        _measurementRepository.Update(measurement);
                        // The register is written after DocEntry is assigned, so the register
                        // carries the group's document entry.
                        AddMeasurementProvisionGroupRegister(measurement);

                        SetInstallmentsDocEntry(measurement);

                        connTrans.Commit();
                    }
                    catch (Exception err)
                    {
                        connTrans.RollBack();
                        throw err;
                    }

                }

                scope.Complete();
            }
        }

        /// <summary>
        /// The register records the DocEntry, contract and purchase order with Cancelled set to
        /// false. CancelGroup later finds every row with the same DocEntry.
        /// </summary>
        private void AddMeasurementProvisionGroupRegister(Measurement measurement)
        {
            var measurementProvisionGroup = DBContractOne.CreateObject<MeasurementProvisionGroupRegister>();

            measurementProvisionGroup.MeasurementId = measurement.Id;
            measurementProvisionGroup.DocEntry = measurement.DocEntry;
            measurementProvisionGroup.ContractId = measurement.ContractId;
            measurementProvisionGroup.PurchaseOrderId = measurement.PurchaseOrderId;
            measurementProvisionGroup.Cancelled = false;


            _measurementProvisionGroupRegisterService.AddMeasurementProvisionGroupRegister(measurementProvisionGroup);
        }

        /// <summary>
        /// Cancels measurements that are only approved, with no provisioned check, and always
        /// passes false for cancelMeasurement.
        /// </summary>
        public void CancelMsrApproveds(List<MeasurementProvision> provisions)
        {
            SetOnStartProcessDoc("Aguarde...".i18n(), false);

            foreach (var provision in provisions)
            {
                var measurement = _measurementService.GetByKey(provision.Id);
                ValidateMeasurement(measurement, provision.Id);
                _measurementService.Cancel(measurement, false);
                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(provisions, provision));
            }

            SetOnEndProcessDoc("", true);
        }

        /// <summary>
        /// A provision that has a register cancels every measurement under its DocEntry. Those
        /// registers are then marked Cancelled, so the other provisions of the same group reach the
        /// continue and are not cancelled twice. Without a register, the single measurement must be
        /// provisioned.
        /// </summary>
        public void CancelMsrProvisioneds(List<MeasurementProvision> provisions, bool cancelMeasurement = false)
        {
            SetOnStartProcessDoc("Aguarde...".i18n(), false);

            foreach (var provision in provisions)
            {
                var msrProvisionGroupRegister = _measurementProvisionGroupRegisterService.ExistMeasurementId(provision.Id);

                if (msrProvisionGroupRegister != null)
                {
                    if (msrProvisionGroupRegister.Cancelled)
                    {
                        continue;
                    }

                    CancelGroup(provision.DocEntry, cancelMeasurement);
                }
                else
                {
                    Cancel(provision.Id, cancelMeasurement);
                    SetOnProcessDoc(_percCalculator.CalcPercentageProcess(provisions, provision));
                }
            }

            SetOnEndProcessDoc("", true);
        }

        /// <summary>
        /// Each measurement must exist and be provisioned. A failure throws in the middle of the
        /// loop, and the measurements of the group after that point are left untouched.
        /// </summary>
        private void CancelGroup(int docEntry, bool cancelMeasurement = false)
        {
            var measurementProvisionGroup = _measurementProvisionGroupRegisterService.GetAllByDocEntry(docEntry);

            foreach (var item in measurementProvisionGroup)
            {
                var measurement = _measurementService.GetByKey(item.MeasurementId);
                ValidateMeasurement(measurement, item.MeasurementId);
                if (!measurement.IsProvisioningPayment())
                    throw new Exception("Medição Nº [{0}] não está provisionada.".i18n(item.MeasurementId));

                _measurementService.Cancel(measurement, cancelMeasurement);

                item.Cancelled = true;
                _measurementProvisionGroupRegisterService.Update(item);
            }
        }

        private void Cancel(int measurementId, bool cancelMeasurement = false)
        {
            var measurement = _measurementService.GetByKey(measurementId);

            ValidateMeasurement(measurement, measurementId);

            if (!measurement.IsProvisioningPayment())
                throw new Exception("Medição Nº [{0}] não está provisionada.".i18n(measurementId));

            _measurementService.Cancel(measurement, cancelMeasurement);
        }

        /// <summary>
        /// Lines with InstallmentId 0 have no installment and are skipped. Each linked installment
        /// gets the measurement's DocEntry, so this must run after measurement.DocEntry is set.
        /// Logging is disabled on the installment before the change.
        /// </summary>
        public void SetInstallmentsDocEntry(Measurement measurement)
        {
            foreach (var line in measurement.Lines)
            {
                if (line.InstallmentId == 0)
                    continue;

                var installment = _installmentRepository.Get(line.InstallmentId);

                _tableAdapterHelper.DisableLog(installment);

                installment.DocEntry = measurement.DocEntry;

                installment.SetModifyState();
                _installmentRepository.Update(installment);
            }
        }

        /// <summary>
        /// The tax model is chosen from the first usage found on the measurement, for the given
        /// company. AsserUsageIsNotEmpty is applied to the result before it is returned.
        /// </summary>
        public PurchaseTaxModelUser GetPurchaseTaxModelUser(int companyId, int measurementId)
        {
            var usage = _measurementService.GetFistUsageByMeasurement(measurementId);

            var pchTaxModelUser = _purchaseTaxModelUserService.GetPurchaseTaxModelByUsege(companyId, usage);

            _purchaseTaxModelUserService.AsserUsageIsNotEmpty(pchTaxModelUser, companyId);

            return pchTaxModelUser;
        }

        public void ValidateMeasurement(Measurement measurement, int measurementId)
        {
            if (measurement == null)
                throw new Exception("Medição Nº [{0}] não encontrada".i18n(measurementId));
        }

        /// <summary>
        /// Checks run in order: existence, measurement approval, then purchase order approval. The
        /// first failure throws a localized message.
        /// </summary>
        public void ValidOnProvision(Measurement measurement, MeasurementProvision provision)
        {
            ValidateMeasurement(measurement, provision.Id);

            if (!measurement.IsApproved())
                throw new Exception("Medição Nº [{0}] não está aprovada.".i18n(measurement.Id));

            if (!measurement.PurchaseOrderIsApproved())
                throw new Exception("Pedido não está com status aprovado".i18n());
        }

        /// <summary>
        /// Start reports 0 percent and end reports 100. Each event fires only when a handler is
        /// attached.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(ZERO, description, showProgressBar));
        }

        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar));
        }

        /// <summary>
        /// Sends the percent with an empty description.
        /// </summary>
        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar));
        }
    }
}
