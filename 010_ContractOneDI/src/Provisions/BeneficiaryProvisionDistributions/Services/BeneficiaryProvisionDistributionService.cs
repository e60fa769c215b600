/*
 * Runs the beneficiary provision workflow in three stages: release, provisioning and cancellation,
 * reporting progress through three events and collecting per-item errors as notifications so a
 * batch keeps going. Release groups installment provisions by contract. For each contract it
 * builds one measurement, saves it, closes the installments it consumed, derives a beneficiary
 * provision and issues one marketing document plus provision order per beneficiary group, all
 * inside one transaction. Provisioning turns open orders into invoice documents and closes the
 * orders. The cancel paths undo orders or invoices and cancel the provision and measurement once
 * every beneficiary is cancelled. CurrentIndex, DocsQtd, MissingQtd and InstallmentsToClose are
 * instance state shared across these calls, so one instance should run one batch at a time.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Notifications;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings.Repositories;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Provisions.ContractProvisions;
using ContractOne.DI.Provisions.Repositories;
using ContractOne.DI.Measurements;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using ContractOne.Domain;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using ContractOne.Common.Localizations;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using Microsoft.Extensions.Logging;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.TaxModelUsers;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Provisions.ContractProvisions.Services;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services
{
    /// <summary>
    /// Errors from batch methods are stored through the inherited notification members instead of
    /// being rethrown, so callers check HasCtxNotifications after a run. Progress is published
    /// through the three process events, using CurrentIndex over DocsQtd as the ratio.
    /// </summary>
    public class BeneficiaryProvisionDistributionService : NotificationContext, IBeneficiaryProvisionDistributionService, IProcess
    {
        /// <summary>
        /// Value used by SetProcessDefault to reset the three progress counters together.
        /// </summary>
        private const int ZERO = 0;
        /// <summary>
        /// Converts CurrentIndex and DocsQtd into the percentage passed to OnProcessDoc after each
        /// contract, group or document.
        /// </summary>
        private readonly IPercentageCalculator _percCalculator;
        private readonly ITableAdapterHelper _tableAdapterHelper;
        private readonly ISettingRepository _settingRepository;
        private readonly IInstallmentRepository _installmentRepository;
        /// <summary>
        /// Source of the installment behind a non-calculated provision, loaded in
        /// CreateMeasurementLineAndFill.
        /// </summary>
        private readonly IInstallmentProvisionRepository _installmentProvisionRepository;
        private readonly IBeneficiaryProvisionDistributionRepository _benefProvDistributionRepository;
        /// <summary>
        /// Assigned here but not read by any method in this class.
        /// </summary>
        private readonly ISboDiService _sboDiService;
        private readonly IUserFieldDService _userFieldDService;
        private readonly IContractService _contractService;
        private readonly IContractLineService _contractLineService;
        private readonly IContractAdditiveService _contractAdditiveService;
        private readonly IMeasurementService _measurementService;
        private readonly ICompanySourceService _companySourceService;
        private readonly IPurchaseTaxModelUserService _purchaseTaxModelUserService;
        private readonly IBeneficiaryProvisionService _beneficiaryProvisionService;
        private readonly IBeneficiaryProvisionBenefService _beneficiaryProvisionBenefService;
        /// <summary>
        /// Creates, adds, closes and cancels the purchase-side order documents and their provision
        /// order records.
        /// </summary>
        private readonly IBeneficiaryProvisionOrderService _beneficiaryProvisionOrderService;
        /// <summary>
        /// Creates, adds and cancels the invoice documents produced by the provisioning stage.
        /// </summary>
        private readonly IBeneficiaryProvisionInvoiceService _beneficiaryProvisionInvoiceService;
        private readonly IInstallmentProvisionService _installmentProvisionService;

        /// <summary>
        /// Fired with an intermediate percentage. Each event is raised only when it has
        /// subscribers, because of the null-conditional Invoke.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        /// <summary>
        /// Fired with 0 percent when a stage begins.
        /// </summary>
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        /// <summary>
        /// Fired with 100 percent when a stage ends.
        /// </summary>
        public event OnProcessDocumentsHandle OnEndProcessDoc;
        /// <summary>
        /// Stores the injected services and creates the InstallmentsToClose list, so Clear and Add
        /// in the release flow never meet a null list.
        /// </summary>
        public BeneficiaryProvisionDistributionService(IPercentageCalculator percCalculator,
                                                       ITableAdapterHelper tableAdapterHelper,
                                                       ISettingRepository settingRepository,
                                                       IInstallmentRepository installmentRepository,
                                                       IInstallmentProvisionRepository installmentProvisionRepository,
                                                       IBeneficiaryProvisionDistributionRepository benefProvDistributionRepository,
                                                       ISboDiService sboDiService,
                                                       IUserFieldDService userFieldDService,
                                                       IContractService contractService,
                                                       IContractLineService contractLineService,
                                                       IContractAdditiveService contractAdditiveService,
                                                       IMeasurementService measurementService,
                                                       ICompanySourceService companySourceService,
                                                       IPurchaseTaxModelUserService purchaseTaxModelUserService,
                                                       IBeneficiaryProvisionService beneficiaryProvisionService,
                                                       IBeneficiaryProvisionBenefService beneficiaryProvisionBenefService,
                                                       IBeneficiaryProvisionOrderService beneficiaryProvisionOrderService,
                                                       IBeneficiaryProvisionInvoiceService beneficiaryProvisionInvoiceService,
                                                       IInstallmentProvisionService installmentProvisionService)
        {
            _percCalculator                 = percCalculator;
            _tableAdapterHelper             = tableAdapterHelper;
            _settingRepository              = settingRepository;
            _installmentRepository          = installmentRepository;
            _installmentProvisionRepository = installmentProvisionRepository;
            _benefProvDistributionRepository = benefProvDistributionRepository;
            _sboDiService                   = sboDiService;
            _userFieldDService              = userFieldDService;
            _contractService                = contractService;
            _contractLineService            = contractLineService;
            _contractAdditiveService        = contractAdditiveService;
            _measurementService             = measurementService;
            _companySourceService           = companySourceService;
            _purchaseTaxModelUserService    = purchaseTaxModelUserService;
            _beneficiaryProvisionService    = beneficiaryProvisionService;
            _beneficiaryProvisionBenefService = beneficiaryProvisionBenefService;
            _beneficiaryProvisionOrderService = beneficiaryProvisionOrderService;
            _beneficiaryProvisionInvoiceService = beneficiaryProvisionInvoiceService;
            _installmentProvisionService = installmentProvisionService;
            InstallmentsToClose = new List<Installment>();

            _installmentProvisionService = installmentProvisionService;
        }


        /// <summary>
        /// Number of units already handled in the current batch. A unit is a distribution during
        /// release, a provision group during cancellation and one document during provisioning.
        /// </summary>
        private int CurrentIndex { get; set; }
        /// <summary>
        /// Denominator for progress. It is set by ValidToAllowDocuments for release, and by each
        /// cancel or provision entry point for its own batch.
        /// </summary>
        private int DocsQtd { get; set; }
        /// <summary>
        /// Distributions of the contract being released that have not yet been counted into
        /// CurrentIndex. It starts at the contract's total and drops as each beneficiary group is
        /// issued.
        /// </summary>
        private int MissingQtd { get; set; }
        /// <summary>
        /// Installments collected while building non-calculated measurement lines for the current
        /// contract. CloseInstallments links them to the saved measurement.
        /// </summary>
        private List<Installment> InstallmentsToClose { get; set; }

        /// <summary>
        /// Expose the inherited notification state under names callers of the service interface can
        /// use.
        /// </summary>
        public IReadOnlyCollection<Notification> NotificationsCtx => Notifications;
        public bool HasCtxNotifications => base.HasNotifications;
        public void ClearAllNotifications() => ClearNotifications();
        public void AddNotificationCtx(string key, string message) => AddNotification(key, message);

        /// <summary>
        /// Delegates to the installment provision service to load the provisions that the release
        /// screen works on.
        /// </summary>
        public List<InstallmentProvision> GetInstallmentProvisions(IProvisionFilter filters)
        {
            return _installmentProvisionService.GetInstallmentProvisionsViewModel(filters);
        }
        public List<BeneficiaryProvisionDistribution> GetDistributions(IBeneficiaryProvisionDistributionFilter filter)
        {
            return _benefProvDistributionRepository.GetDistributions(filter);
        }

        /// <summary>
        /// Clears notifications and all three counters. Each batch entry point calls it first, so
        /// progress and errors from a previous run do not carry over.
        /// </summary>
        public void SetProcessDefault()
        {
            ClearAllNotifications();
            CurrentIndex = DocsQtd = MissingQtd = ZERO;
        }
        /// <summary>
        /// Adds up each document's allowed total. An empty sequence gives 0.
        /// </summary>
        public decimal GetDocTotalAfterDiscount(IEnumerable<IDocumentTotalToAllow> listDocumentToCalcTotal)
        {
            return listDocumentToCalcTotal.Sum(c => c.GetDocTotalToAllow());
        }

        /// <summary>
        /// Releases provisions one contract at a time. For example, contract 7 with provisions
        /// holding 2 and 3 distributions sets MissingQtd to 5. If that contract is skipped or
        /// fails, CurrentIndex still advances by the 5 not yet counted, so the progress bar stays
        /// consistent. A failure in one contract becomes a notification keyed by its id, and the
        /// loop moves on to the next contract.
        /// </summary>
        public void AllowDistributions(List<InstallmentProvision> documents, IProvisionParam provisionParam, bool preventDefaultBusinessPartnerContactUsage)
        {
            // Must run before the loop. It resets the counters, sets DocsQtd to the total number
            // of distributions and flags provisions that have no classification type.
            ValidToAllowDocuments(documents, provisionParam);
            SetOnStartProcessDoc("Liberação de documentos...".i18n(), true);
            // The setting is read once and shared by every contract in this batch.
            Setting setting = _settingRepository.Get();

            var contractGrouped = documents.GroupBy(c => c.ContractId);

            foreach (var byContract in contractGrouped)
            {
                // Reset per contract because CreateBeneficiaryProvisionOrder decrements it group
                // by group, and the catch below relies on what remains.
                MissingQtd = 0;

                int contractId = byContract.Key;
                List<InstallmentProvision> provisionsByContract = byContract.ToList();

                Contract contract = _contractService.Get(contractId);

                provisionsByContract.ForEach(c => MissingQtd += c.Distributions.Count);

                // One invalid provision, or one provision with no distributions, skips the whole
                // contract. Only the invalid ones add a notification here, using each provision's
                // own ErrorMessage.
                if (byContract.Any(c => c.IsNotValid) || byContract.Any(c => c.Distributions.Any() == false))
                {
                    CurrentIndex += MissingQtd;
                    SetOnProcessDoc(_percCalculator.CalcPercentageProcess(CurrentIndex, DocsQtd), true);
                    foreach (var distribution in byContract)
                        if (distribution.IsNotValid)
                            AddNotification($"BENEFICIARYPROVISION_BY_CNT{contractId}", distribution.ErrorMessage);
                    continue;
                }

                try
                {
                    // Emptied before each contract so installments gathered for an earlier
                    // contract are never closed under this contract's measurement.
                    InstallmentsToClose.Clear();
                    _contractService.FillUserFieldsTempInContract(contract);
                    // Each contract gets its own transaction inside this call, so a failure rolls
                    // back only that contract.
                    AllowDistributions(provisionsByContract, provisionParam, contract, setting, preventDefaultBusinessPartnerContactUsage);
                }
                catch (Exception ex)
                {
                    // MissingQtd holds only the groups not yet issued. For example, with 5
                    // distributions, if a group of 2 was counted before the throw, 3 are added
                    // here, for a total of 5.
                    CurrentIndex += MissingQtd;
                    SetOnProcessDoc(_percCalculator.CalcPercentageProcess(CurrentIndex, DocsQtd), true);
                    AddNotification($"BENEFICIARYPROVISION_BY_CNT{contractId}", "Contrato Nº [{0}]: [{1}].".i18n(contractId, ex.Message));
                }
            }
            SetOnEndProcessDoc("", true);
        }
        /// <summary>
        /// Adds every provision's distribution count to DocsQtd and runs the classification check.
        /// This flags provisions through IsNotValid and notifications instead of throwing.
        /// </summary>
        public void ValidToAllowDocuments(List<InstallmentProvision> documents, IProvisionParam provisionParam)
        {
            SetOnStartProcessDoc("Validando documentos...".i18n(), true);
            SetProcessDefault();
            documents.ForEach(c =>
            {
                DocsQtd += c.Distributions.Count;
                ValidClassificationProvision(c);
            });
            SetOnEndProcessDoc("", true);
        }

        /// <summary>
        /// Builds the measurement and loads the company info before opening the transaction. Inside
        /// one transaction it saves the measurement, closes the installments, creates the
        /// beneficiary provision and issues the documents. Commit and Complete are reached only
        /// when every step succeeds. Any exception skips both and propagates to the per-contract
        /// catch.
        /// </summary>
        public void AllowDistributions(List<InstallmentProvision> provisions, IProvisionParam provisionParam, Contract contract, Setting setting, bool preventDefaultBusinessPartnerContactUsage)
        {
            // Also fills InstallmentsToClose as a side effect of building the non-calculated
            // lines.
            Measurement measurement = CreateMeasurement(provisions, contract, provisionParam);
            CompanySourceInfo companySourceInfo = _companySourceService.GetCompanySourceInfo(contract.CompanyId);

            using (var trans = TransManager.GetTrans(nameTrans: "default", abortTransactionIfNotCompleted: true))
            {
                using (var connTrans = new ConnTrans())
                {
                    // Saved before CloseInstallments, which stamps each installment with
                    // measurement.Id.
                    _measurementService.Add(measurement);

                    foreach (var item in measurement.Lines)
                    {
                        // Each line writes its calculation type script into its distribution,
                        // including lines whose CalculationTypeScript was never set.
                        item.SaveCalculationTypeScriptInDistribution();
                    }

                    CloseInstallments(measurement.Id);

                    // Built from the saved measurement. Its BneficiariesTemp list is what
                    // CreateBeneficiaryProvisionOrder groups into documents.
                    var beneficiaryProvision = _beneficiaryProvisionService.CreateBeneficiaryProvision(measurement);
                    _beneficiaryProvisionService.Add(beneficiaryProvision);
                    // QtdDist receives MissingQtd while it still equals the contract's full
                    // distribution count, because no group has been issued yet.
                    BeneficiaryProvisionDistributionDocToAllow docToAllow = new BeneficiaryProvisionDistributionDocToAllow()
                    {
                        BeneficiaryProvision = beneficiaryProvision,
                        Measurement = measurement,
                        Contract = contract,
                        QtdDist = MissingQtd,
                        Setting = setting,
                        BplId = companySourceInfo.BusinessPlaceId
                    };
                    CreateBeneficiaryProvisionOrder(docToAllow, provisionParam, preventDefaultBusinessPartnerContactUsage);


                    connTrans.Commit();
                }
                trans.Complete();
            }
        }

        /// <summary>
        /// Runs the billable-status check on each queued installment, then records the measurement
        /// id, sets it closed and updates it, all inside the caller's transaction.
        /// </summary>
        private void CloseInstallments(int measurementId)
        {
            foreach (Installment Installment in InstallmentsToClose)
            {
                Installment.ValidStatuToBill("Parcela Nº [{0}] não está com status em aberto.".i18n(Installment.Id));
                Installment.MeasurementId = measurementId;
                Installment.SetClose();
                Installment.SetModifyState();
                _installmentRepository.Update(Installment);
            }
        }
        /// <summary>
        /// Issues one document per beneficiary group. For each group it validates that the summed
        /// total is not negative, creates the document and order, then moves the group's size from
        /// MissingQtd to CurrentIndex. For example, a group of 3 beneficiaries lowers MissingQtd by
        /// 3 and raises CurrentIndex by 3 before the progress event fires.
        /// </summary>
        public void CreateBeneficiaryProvisionOrder(BeneficiaryProvisionDistributionDocToAllow docToAllow, IProvisionParam provisionParam, bool preventDefaultBusinessPartnerContactUsage)
        {
            BeneficiaryProvision beneficiaryProvision = docToAllow.BeneficiaryProvision;
            var provisionGrouped = GetProvisionBeneficiariesGroups(beneficiaryProvision);

            foreach (var beneficiaryGroup in provisionGrouped)
            {
                BeneficiaryProvisionDistributionDocSbo docSbo = GetDistributionDocSboFromGroup(beneficiaryGroup);

                // A negative group total throws. This stops the remaining groups and rolls back
                // the whole contract.
                ValidDocumentTotal(docSbo.DocTotal, docToAllow.Contract.Id);
                CreateDocumentAndBeneficiaryProvisionOrder(docSbo, docToAllow, provisionParam, preventDefaultBusinessPartnerContactUsage);

                int distributionGrouped = beneficiaryGroup.ToList().Count();
                MissingQtd -= distributionGrouped;
                CurrentIndex += distributionGrouped;
                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(CurrentIndex, DocsQtd), true);
            }
        }

        /// <summary>
        /// With the centralized classification, beneficiaries are grouped by CardCode, so one
        /// business partner receives one document. Otherwise they are grouped by the anonymous key
        /// of undertaking, product, owner and beneficiary, which compares by value. For example,
        /// two rows with the same card code but different products form one group when centralized
        /// and two groups otherwise.
        /// </summary>
        public IEnumerable<IGrouping<object, BeneficiaryProvisionBenef>> GetProvisionBeneficiariesGroups(BeneficiaryProvision beneficiaryProvision)
        {
            IEnumerable<IGrouping<object, BeneficiaryProvisionBenef>> provisionGrouped;
            if (beneficiaryProvision.IsClassificationProvisionTypeCentralized())
                provisionGrouped = beneficiaryProvision.BneficiariesTemp.GroupBy(c => c.CardCode);
            else
                provisionGrouped = beneficiaryProvision.BneficiariesTemp.AsQueryable().GroupBy(GetGroupedBeneficiariesToAllowOrderSprayed());
            return provisionGrouped;
        }

        /// <summary>
        /// The steps depend on each other in order. Adding the document yields the docEntry that
        /// the provision order stores. Adding the order yields the id that is then written onto
        /// every beneficiary in the group.
        /// </summary>
        public void CreateDocumentAndBeneficiaryProvisionOrder(BeneficiaryProvisionDistributionDocSbo docSbo, BeneficiaryProvisionDistributionDocToAllow docToAllow, IProvisionParam provisionParam, bool preventDefaultBusinessPartnerContactUsage)
        {
            IMarketingDocument clientDoc = _beneficiaryProvisionOrderService.CreateDocumentXmlFile(docSbo, docToAllow, provisionParam);
            var docEntry = _beneficiaryProvisionOrderService.AddDocument(clientDoc, preventDefaultBusinessPartnerContactUsage);
            var prvOrder = _beneficiaryProvisionOrderService.CreateProvisionOrder(docSbo, docToAllow, provisionParam, docEntry);
            int provisionOrderId = _beneficiaryProvisionOrderService.Add(prvOrder);

            foreach (var beneficiary in docSbo.Beneficiaries)
            {
                beneficiary.BeneficiaryProvisionOrderId = provisionOrderId;
                beneficiary.SetModifyState();
                _beneficiaryProvisionBenefService.Update(beneficiary);
            }
        }

        /// <summary>
        /// The header's due date is the earliest DueDate among the provisions. An empty list makes
        /// Min throw, so callers pass only contracts that have provisions. Each provision becomes
        /// one line: a calculated line when billing is by calculation, otherwise a line tied to an
        /// installment.
        /// </summary>
        public Measurement CreateMeasurement(List<InstallmentProvision> provisions, Contract contract, IProvisionParam provisionParam)
        {
            string comments = "Medição gerada automaticamente para provisão de beneficiários".i18n();

            Measurement measurementHeader = CreateMeasurementAndFillHeader(contract, provisions.Min(c => c.DueDate), comments, provisionParam);

            foreach (var provision in provisions)
            {
                // The initial instance is always replaced by one of the two branches.
                MeasurementLine measurementLine = new MeasurementLine();
                if (provision.IsBillingByCalculation())
                {
                    measurementLine = CreateMeasurementLineAndFillByCalculation(provision, contract, provisionParam);
                }
                else
                {
                    measurementLine = CreateMeasurementLineAndFill(provision, contract, provisionParam);
                }
                measurementHeader.Lines.Add(measurementLine);
            }
            return measurementHeader;
        }
        /// <summary>
        /// Builds a line valued from the provision's own DocTotal rounded to 6 decimals. For
        /// example, 10.12345678 becomes 10.123457. This line has no installment, so nothing is
        /// queued for closing. Reference dates come from the provision, and the calculation type,
        /// expressions and script are copied so the calculation can be reproduced later.
        /// </summary>
        private MeasurementLine CreateMeasurementLineAndFillByCalculation(InstallmentProvision provision, Contract contract, IProvisionParam provisionParam)
        {
            MeasurementLine line = _tableAdapterHelper.DisableLog(_tableAdapterHelper.CreateObject<MeasurementLine>());
            ContractLine contractLine = _contractLineService.Get(provision.ContractLineId);

            line.FillByContractLine(contractLine);
            line.FillOcrCode(contract, contractLine);
            line.WhsCode = contractLine.WhsCode;
            line.MeasurementByEnum = MeasurementByEnum.ByValue;
            line.MeasurementLineSourceEnum = MeasurementLineSourceEnum.ContractLine;
            line.NotValiUserField = true;
            line.MeasurementValue = Math.Round(provision.DocTotal, 6);
            // Marked as modified, unlike the installment-based line, which leaves the record state
            // as created.
            line.StateRecord = eState.Modify;
            line.ReferenceDateInitial = provision.ReferenceDateInitial;
            line.ReferenceDateFinal = provision.ReferenceDateFinal;
            line.InstallmentProvision = provision;

            line.CalculationTypeEnum = contractLine.CalculationTypeEnum;
            line.CalculationTypeId = contractLine.CalculationTypeId;
            line.ProductExpression = provision.Expression;
            line.ProductExpressionFinal = provision.ExpressionFinal;

            CreateMsrLineCalculationTypeScript(line, provision.BillCalcSript);

            _measurementService.FillContractLineUserFieldsTempInMeasurementLine(line);

            return line;
        }


        /// <summary>
        /// Copies the billing calculation script into a new script object attached to the line. A
        /// null script leaves the line without one.
        /// </summary>
        private void CreateMsrLineCalculationTypeScript(MeasurementLine msrLine, BillingCalculationScript billCalcScript)
        {
            if (billCalcScript == null)
                return;
            MeasurementLineCalcTypeScript msrLnCalcTypeScript = DBContractOne.CreateObject<MeasurementLineCalcTypeScript>();

            msrLnCalcTypeScript.CalculationTypeId = billCalcScript.CalculationTypeId;
            msrLnCalcTypeScript.Description = billCalcScript.CalculationTypeDesc;
            msrLnCalcTypeScript.Query = billCalcScript.CalculationTypeQuery;
            msrLnCalcTypeScript.QueryFinal = billCalcScript.CalculationTypeQueryFinal;
            msrLnCalcTypeScript.DocTotal = billCalcScript.DocTotal;
            msrLnCalcTypeScript.BaseValue = billCalcScript.BaseValue;

            msrLine.CalculationTypeScript = msrLnCalcTypeScript;
        }
        /// <summary>
        /// Fills the header from the contract and the parameters. Both creation dates use the
        /// server date, the measurement is created already approved with approval sequence
        /// generation turned off, and the reference period uses only the date part of the parameter
        /// dates.
        /// </summary>
        public Measurement CreateMeasurementAndFillHeader(Contract contract, DateTime dueDate, string comments, IProvisionParam provisionParam)
        {
            var measurement = _tableAdapterHelper.CreateObject<Measurement>();
            _tableAdapterHelper.DisableLog(measurement);
            measurement.FillByContractHeaderInfo(contract);
            measurement.DateAdd = measurement.CreateDate = provisionParam.ServerDate;
            measurement.NotGenerateApprovalSequence = true;
            measurement.SourceEnum = MeasurementSourceEnum.Medicao;
            measurement.StatusPurchaseOrderEnum = MeasurementStatusInvoiceEnum.Approved;
            measurement.RmvCalculationTypeEnum = contract.RmvCalculationTypeEnum;
            measurement.DueDate = dueDate;
            measurement.Comments = comments;
            measurement.NotValiUserField = true;
            measurement.SetApprove();
            measurement.ReferenceDateInitial = provisionParam.StartDate.Date;
            measurement.ReferenceDateFinal = provisionParam.EndDate.Date;

            return measurement;
        }
        /// <summary>
        /// Builds a line from the provision's installment. Its value is the installment total
        /// rounded to 6 decimals, while InstallmentDocTotal keeps the unrounded total. The
        /// installment is queued in InstallmentsToClose so the transaction in AllowDistributions
        /// can close it after the measurement is saved.
        /// </summary>
        public MeasurementLine CreateMeasurementLineAndFill(InstallmentProvision provision, Contract contract, IProvisionParam provisionParam)
        {
            MeasurementLine measurementLine = _tableAdapterHelper.DisableLog(_tableAdapterHelper.CreateObject<MeasurementLine>());
            ContractLine contractLine = _contractLineService.Get(provision.ContractLineId);
            Installment installment = _tableAdapterHelper.DisableLog(_installmentProvisionRepository.GetInstallment(provision.Id));

            // Status check on the installment before it is used. It is checked again with a
            // message inside CloseInstallments.
            installment.ValidStatuToBill("");
            measurementLine.FillByContractLine(contractLine);
            measurementLine.FillOcrCode(contract, contractLine);
            measurementLine.WhsCode = contractLine.WhsCode;
            measurementLine.MeasurementByEnum = MeasurementByEnum.ByValue;
            measurementLine.MeasurementLineSourceEnum = MeasurementLineSourceEnum.ContractLine;
            measurementLine.NotValiUserField = true;
            measurementLine.InstallmentId = installment.Id;
            measurementLine.MeasurementValue = Math.Round(installment.DocTotal, 6);
            measurementLine.InstallmentDocTotal = installment.DocTotal;
            measurementLine.ReferenceDateInitial = provisionParam.StartDate.Date;
            measurementLine.ReferenceDateFinal = provisionParam.EndDate.Date;
            measurementLine.InstallmentProvision = provision;
            
            _measurementService.FillContractLineUserFieldsTempInMeasurementLine(measurementLine);
            InstallmentsToClose.Add(installment);
            return measurementLine;
        }

        /// <summary>
        /// Cancels orders per beneficiary provision. Rows sharing a BeneficiaryProvisionId form one
        /// unit, and only the group's first row is passed on. DocsQtd is the number of groups. Each
        /// group runs in its own transaction, and a failure adds a notification and continues.
        /// Progress advances once per group whether it succeeds or fails.
        /// </summary>
        public void CancelBeneficiaryProvisionOrders(List<BeneficiaryProvisionDocMarketing> viewModels)
        {
            SetProcessDefault();
            DateTime serverDate = ServerDate.GetServerDate();
            var viewModelsGrouped = viewModels.GroupBy(c => c.BeneficiaryProvisionId);
            DocsQtd = viewModelsGrouped.Count();
            SetOnStartProcessDoc("Cancelamento de documento".i18n(), true);
            foreach (var viewModelGrouped in viewModelsGrouped)
            {
                var viewModel = viewModelGrouped.FirstOrDefault();
                var provisionOrders = _beneficiaryProvisionOrderService.GetByBeneficiaryProvisionId(viewModel.BeneficiaryProvisionId);
                try
                {
                    using (var trans = TransManager.GetTrans(nameTrans: "default", abortTransactionIfNotCompleted: true))
                    {
                        using (var connTrans = new ConnTrans())
                        {
                            CancelProvisionOrders(provisionOrders, viewModel, serverDate);
                            connTrans.Commit();
                        }
                        trans.Complete();
                    }
                }
                catch (Exception ex)
                {
                    CurrentIndex++;
                    SetOnProcessDoc(_percCalculator.CalcPercentageProcess(CurrentIndex, DocsQtd), true);
                    AddNotification($"ProvisionOrder{viewModel.BeneficiaryProvisionId}", ex.Message);
                    continue;
                }
                CurrentIndex++;
                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(CurrentIndex, DocsQtd), true);
            }
            SetOnEndProcessDoc("", true);
        }

        /// <summary>
        /// Any closed order throws, which leaves the group's transaction uncompleted, including
        /// orders already cancelled earlier in this loop. Open orders have their document and
        /// record cancelled, and their linked beneficiaries cancelled with the server date. Orders
        /// in other states are left as they are. The provision and measurement are then cancelled
        /// only if every beneficiary is cancelled.
        /// </summary>
        public void CancelProvisionOrders(List<BeneficiaryProvisionOrder> provisionOrders, BeneficiaryProvisionDocMarketing viewModel, DateTime serverDate)
        {
            foreach (var provisionOrder in provisionOrders)
            {
                if (provisionOrder.IsClosed())
                    throw new Exception("Não é possível cancelar documento. Pedido da distribuição Nº [{0}] foi liberado.".i18n(provisionOrder.BeneficiaryProvisionId));

                if (provisionOrder.IsOpen())
                {
                    CancelProvisionOrderAndPurchaseOrder(provisionOrder);
                    _beneficiaryProvisionBenefService.CancelProvisionBeneficiariesByLinkedOrder(provisionOrder, serverDate);
                }
            }
            CancelBeneficiaryProvisionAndMeasurementIfnecessary(viewModel);
        }

        /// <summary>
        /// Rows are grouped by measurement so the purchase tax model is resolved once per
        /// measurement. It is stored on the shared provisionParam, which each new group overwrites.
        /// DocsQtd counts rows rather than groups because the inner loop advances once per row.
        /// </summary>
        public void Provision(List<BeneficiaryProvisionDocMarketing> viewModels, IProvisionParam provisionParam)
        {
            SetOnStartProcessDoc("Provisão de documentos...".i18n(), true);
            SetProcessDefault();
            DocsQtd = viewModels.Count();

            var viewModelsGrouped = viewModels.GroupBy(c => c.MeasurementId);
            foreach (var viewModelGrouped in viewModelsGrouped)
            {
                var viewModel = viewModelGrouped.FirstOrDefault();
                provisionParam.PurchaseTaxModelUser = GetPurchaseTaxModelUser(viewModel.CompanyId, viewModel.MeasurementId);
                Provision(viewModelGrouped, provisionParam);
            }
            SetOnEndProcessDoc("", true);
        }

        /// <summary>
        /// CurrentIndex is raised before any work, and the finally block reports progress, so a
        /// failed row still counts. Errors are recorded per order id and do not stop the other
        /// rows.
        /// </summary>
        public void Provision(IGrouping<int, BeneficiaryProvisionDocMarketing> viewModelGrouped, IProvisionParam provisionParam)
        {
            foreach (var viewModel in viewModelGrouped)
            {
                try
                {
                    CurrentIndex++;
                    if (!viewModel.IsOrderOpen())
                        throw new Exception("Pedido da distribuição não está aberto.".i18n());

                    IMarketingDocument clientDoc = _beneficiaryProvisionInvoiceService.CreateDocumentXmlFile(viewModel, provisionParam);
                    Provision(clientDoc, viewModel, provisionParam);
                }
                catch (Exception ex)
                {
                    AddNotification($"ProvisionOrder{viewModel.BeneficiaryProvisionOrderId}", ex.Message);
                }
                finally
                {
                    SetOnProcessDoc(_percCalculator.CalcPercentageProcess(CurrentIndex, DocsQtd), true);
                }
            }
        }
        /// <summary>
        /// Inside one transaction it adds the invoice document, stores the invoice record with its
        /// docEntry, closes the order against the invoice id and marks that order's beneficiaries
        /// as provisioned. When all beneficiaries of the provision are provisioned, the provision
        /// and the measurement are marked too, and the measurement keeps the docEntry.
        /// </summary>
        public void Provision(IMarketingDocument document, BeneficiaryProvisionDocMarketing viewModel, IProvisionParam provisionParam)
        {
            using (var trans = TransManager.GetTrans(nameTrans: "default", abortTransactionIfNotCompleted: true))
            {
                using (var connTrans = new ConnTrans())
                {
                    int docEntry = _beneficiaryProvisionInvoiceService.AddDocument(document);
                    BeneficiaryProvisionInvoice invoice = _beneficiaryProvisionInvoiceService.CreateProvisionInvoice(viewModel, provisionParam, docEntry);
                    int beneficiaryProvisionInvoiceId = _beneficiaryProvisionInvoiceService.Add(invoice);
                    _beneficiaryProvisionOrderService.SetProvisionOrderClosed(viewModel.BeneficiaryProvisionOrderId, beneficiaryProvisionInvoiceId);
                    _beneficiaryProvisionBenefService.SetProvisionBeneficiariesLinkedsAtOrderProvisioneds(viewModel.BeneficiaryProvisionOrderId, beneficiaryProvisionInvoiceId);
                    if (_beneficiaryProvisionBenefService.AllProvisionBeneficiariesProvisioneds(viewModel.BeneficiaryProvisionId))
                    {
                        _beneficiaryProvisionService.SetBeneficiaryProvisionProvisioned(viewModel.BeneficiaryProvisionId);
                        _beneficiaryProvisionService.SetMeasurementProvisioned(viewModel.MeasurementId, docEntry);
                    }

                    connTrans.Commit();
                }
                trans.Complete();
            }
        }


        /// <summary>
        /// Works like CancelBeneficiaryProvisionOrders, one transaction and one progress step per
        /// beneficiary provision. cancelOnDocDate is passed down to the document cancellation.
        /// </summary>
        public void CancelBeneficiaryProvisionInvoices(List<BeneficiaryProvisionDocMarketing> viewModels, bool cancelOnDocDate)
        {
            SetProcessDefault();
            DateTime serverDate = ServerDate.GetServerDate();
            var viewModelsGrouped = viewModels.GroupBy(c => c.BeneficiaryProvisionId);
            DocsQtd = viewModelsGrouped.Count();
            SetOnStartProcessDoc("Cancelamento de documento".i18n(), true);
            foreach (var viewModelGrouped in viewModelsGrouped)
            {
                var viewModel = viewModelGrouped.FirstOrDefault();
                var beneficiaryProvisionInvoices = _beneficiaryProvisionInvoiceService.GetByBeneficiaryProvisionId(viewModel.BeneficiaryProvisionId);
                try
                {
                    using (var trans = TransManager.GetTrans(nameTrans: "default", abortTransactionIfNotCompleted: true))
                    {
                        using (var connTrans = new ConnTrans())
                        {
                            CancelProvisionInvoices(beneficiaryProvisionInvoices, viewModel, serverDate, cancelOnDocDate);
                            connTrans.Commit();
                        }
                        trans.Complete();
                    }
                }
                catch (Exception ex)
                {
                    CurrentIndex++;
                    SetOnProcessDoc(_percCalculator.CalcPercentageProcess(CurrentIndex, DocsQtd), true);
                    AddNotification($"ProvisionOrder{viewModel.BeneficiaryProvisionId}", ex.Message);
                    continue;
                }
                CurrentIndex++;
                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(CurrentIndex, DocsQtd), true);
            }
            SetOnEndProcessDoc("", true);
        }

        /// <summary>
        /// Only open invoices are processed. For each one it cancels the document and record, then
        /// the orders linked to that invoice, then the beneficiaries linked to it. Afterwards,
        /// orders of the same provision that were never invoiced are cancelled as well.
        /// </summary>
        public void CancelProvisionInvoices(List<BeneficiaryProvisionInvoice> provisionInvoices, BeneficiaryProvisionDocMarketing viewModel, DateTime serverDate, bool cancelOnDocDate)
        {
            foreach (var provisionInvoice in provisionInvoices)
            {
                if (provisionInvoice.IsOpen() == false)
                    continue;
                _beneficiaryProvisionInvoiceService.CancelDocument(provisionInvoice.DocEntry, cancelOnDocDate);
                _beneficiaryProvisionInvoiceService.CancelProvisionInvoice(provisionInvoice);
                var orders = _beneficiaryProvisionOrderService.GetByProvisionInvoiceId(provisionInvoice.Id);
                foreach (var order in orders)
                    CancelProvisionOrderAndPurchaseOrder(order);
                _beneficiaryProvisionBenefService.CancelProvisionBeneficiariesByLinkedInvoice(provisionInvoice, serverDate);
            }
            CancelProvisionOrdersUnbilled(viewModel, serverDate);
        }
        /// <summary>
        /// Filters to open orders before passing them on, so the closed-order check in
        /// CancelProvisionOrders cannot throw here. The final provision and measurement check still
        /// runs when the list is empty.
        /// </summary>
        public void CancelProvisionOrdersUnbilled(BeneficiaryProvisionDocMarketing viewModel, DateTime serverDate)
        {
            var orders = _beneficiaryProvisionOrderService.GetByBeneficiaryProvisionId(viewModel.BeneficiaryProvisionId).Where(c => c.IsOpen()).ToList();
            CancelProvisionOrders(orders, viewModel, serverDate);
        }

        /// <summary>
        /// Cancels the external document first and then the provision order record, both within the
        /// caller's transaction.
        /// </summary>
        public void CancelProvisionOrderAndPurchaseOrder(BeneficiaryProvisionOrder provisionOrder)
        {
            _beneficiaryProvisionOrderService.CancelDocument(provisionOrder.DocEntry);
            _beneficiaryProvisionOrderService.CancelProvisionOrder(provisionOrder);
        }

        /// <summary>
        /// The provision and its measurement are cancelled together, and only when no beneficiary
        /// of the provision remains uncancelled.
        /// </summary>
        public void CancelBeneficiaryProvisionAndMeasurementIfnecessary(BeneficiaryProvisionDocMarketing viewModel)
        {
            if (_beneficiaryProvisionBenefService.AllProvisionBeneficiariesCanceleds(viewModel.BeneficiaryProvisionId))
            {
                _beneficiaryProvisionService.CancelBeneficiaryProvision(viewModel.BeneficiaryProvisionId);
                _beneficiaryProvisionService.CancelMeasurement(viewModel.MeasurementId);
            }
        }

        /// <summary>
        /// The anonymous-type key used for the non-centralized grouping. Fields with equal values
        /// put rows in the same group.
        /// </summary>
        public Expression<Func<BeneficiaryProvisionBenef, object>> GetGroupedBeneficiariesToAllowOrderSprayed()
        {
            return c => new
            {
                c.UndertakingId,
                c.ProductId,
                c.OwnerId,
                c.BeneficiaryId
            };
        }

        /// <summary>
        /// Partner, contact and bank details come from the group's first row. First cannot fail
        /// because GroupBy yields no empty groups. DocTotal is the sum of the group's rows, and the
        /// rows themselves become the document's beneficiaries.
        /// </summary>
        public BeneficiaryProvisionDistributionDocSbo GetDistributionDocSboFromGroup(IGrouping<object, BeneficiaryProvisionBenef> beneficiaryGroup)
        {
            var beneficiary = beneficiaryGroup.First();
            BeneficiaryProvisionDistributionDocSbo distributionDocSbo = new BeneficiaryProvisionDistributionDocSbo()
            {
                CardCode = beneficiary.CardCode,
                CardName = beneficiary.CardName,
                CntctPrsnCode = beneficiary.CntctPrsnCode,
                BankAbsEntry = beneficiary.BankAbsEntry,
                BankCode = beneficiary.BankCode,
                BankAccount = beneficiary.BankAccount,
                BankBranch = beneficiary.BankBranch,
                DocTotal = beneficiaryGroup.Sum(c => c.DocTotal),
                Beneficiaries = beneficiaryGroup.ToList()
            };
            return distributionDocSbo;
        }

        /// <summary>
        /// Uses the first usage found on the measurement to pick the company's purchase tax model.
        /// The assert call checks the result against the company before it is returned.
        /// </summary>
        public PurchaseTaxModelUser GetPurchaseTaxModelUser(int companyId, int measurementId)
        {
            int usageId = _measurementService.GetFistUsageByMeasurement(measurementId);
            var purchaseTaxModelUser = _purchaseTaxModelUserService.GetPurchaseTaxModelByUsege(companyId, usageId);
            _purchaseTaxModelUserService.AsserUsageIsNotEmpty(purchaseTaxModelUser, companyId);
            return purchaseTaxModelUser;
        }
        /// <summary>
        /// Only a total below zero throws. A zero total is allowed.
        /// </summary>
        private void ValidDocumentTotal(decimal documentTotal, int contractId)
        {
            if (documentTotal < decimal.Zero)
                throw new Exception("Valor do documento é negativo na liberação do contrato [{0}].".i18n(contractId));
        }
        private void ValidValueOfOrderBeforeAdd(BeneficiaryProvision beneficiaryProvision)
        {
            if (beneficiaryProvision.IsClassificationProvisionTypeSprayed())
            {
                var provisionGrouped = beneficiaryProvision.BneficiariesTemp.AsQueryable().GroupBy(GetGroupedBeneficiariesToAllowOrderSprayed());
                foreach (var beneficiaryGroup in provisionGrouped)
                {
                    var docTotal = beneficiaryGroup.Sum(c => c.DocTotal);
                    ValidDocumentTotal(docTotal, beneficiaryProvision.ContractId);
                }
            }
        }

        #region =>Validações
        /// <summary>
        /// A provision with no classification type gets a notification keyed by contract and is
        /// flagged IsNotValid, which makes AllowDistributions skip its whole contract.
        /// </summary>
        public void ValidClassificationProvision(InstallmentProvision installmentProvision)
        {
            if (installmentProvision.IsClassificationProvisionNone())
            {
                AddNotification($"ClassificationProvisionType_{installmentProvision.ContractId}", "Não foi definido tipo de faturamento (Distribuição) na classificação do contrato {0}".i18n(installmentProvision.ContractId));
                installmentProvision.IsNotValid = true;
            }
        }
        /// <summary>
        /// Same check as above for a raw classification type, but it only adds a notification and
        /// flags nothing.
        /// </summary>
        public void ValidClassificationProvision(ClassificationProvisionTypeEnum classificationProvisionType, int contractId)
        {
            if (classificationProvisionType == ClassificationProvisionTypeEnum.None)
                AddNotification($"ClassificationProvisionType_{contractId}", "Não foi definido tipo de faturamento (Distribuição) na classificação do contrato {0}".i18n(contractId));
        }
        /// <summary>
        /// Adds a notification keyed by contract when the classification does not use marketing
        /// document numbering.
        /// </summary>
        public void ValidUseMarketingDocNumbering(bool useMarketingDocNumbering, int contractId)
        {
            if (useMarketingDocNumbering == false)
                AddNotification($"useMarketingDocNumbering_{contractId}", "Parâmetro [Utilizar numeração doc. marketing] não habilitado na classificação do contrato {0}".i18n(contractId));
        }

        #endregion

        #region=> Process Events

        /// <summary>
        /// DateTime.MinValue is treated as a date the user never entered. Each missing date adds
        /// its own notification.
        /// </summary>
        public void ValidDates(DateTime effDateInitial, DateTime effDateFinal)
        {
            if (DateTime.MinValue.Equals(effDateInitial))
                AddNotification("effDateInitial", "Data inicial para liberação não informada. É necessário informar datas para liberação em processo de distribuição.".i18n());
            if (DateTime.MinValue.Equals(effDateFinal))
                AddNotification("effDateFinal", "Data final para liberação não informada. É necessário informar datas para liberação em processo de distribuição.".i18n());
        }

        /// <summary>
        /// Raises OnStartProcessDoc with 0 percent and an empty status bar text.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(
                  percentProcessed: 0,
                  description: description,
                  showProgressBar: showProgressBar,
                  textOnStatusBar: "") { });
        }

        /// <summary>
        /// Raises OnEndProcessDoc with 100 percent. Every batch method here passes an empty
        /// description.
        /// </summary>
        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(
                percentProcessed: 100,
                description: description,
                showProgressBar: showProgressBar,
                textOnStatusBar: "") { });
        }
        /// <summary>
        /// Raises OnProcessDoc with the given percentage and no description.
        /// </summary>
        public void SetOnProcessDoc(int percent,
                                                   bool showProgressBar = true,
                                                   string textOnStatusBar = "")
        {
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(
                 percentProcessed: percent,
                 description: "",
                 showProgressBar: showProgressBar,
                 textOnStatusBar: textOnStatusBar) { });
        }
        #endregion
    }
}
