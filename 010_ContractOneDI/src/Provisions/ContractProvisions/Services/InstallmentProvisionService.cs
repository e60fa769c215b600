/*
 * Releases provisioned contract installments by turning them into measurements and matching SAP
 * Business One documents, and also builds the provision list shown before release.
 * AllowInstallmentsGroupOrSimple splits provisions by each business partner's release type, then
 * creates either one measurement per installment or one per contract and due day. Building
 * measurement lines loads each installment into the shared InstallmentsToClose list, which
 * SaveMeasurement drains after it stores the measurement and adds the document, so lines must be
 * built before saving. RowIndex and QtdTotal carry progress across both passes and feed the
 * progress events. Calculation-script provisions get reference ranges and query totals before
 * display.
 */
namespace ContractOne.DI.Provisions.ContractProvisions.Services
{
    using Contracts;
    using Contracts.Additivies;
    using Contracts.Billings;
    using Contracts.Billings.Domain;
    using Contracts.Billings.Domain.BillingCalculations;
    using Contracts.Billings.Interfaces;
    using Contracts.Billings.Interfaces.CalculationTypes;
    using Contracts.Measurements.Repositories;
    using Contracts.Measurements.Services;
    using Contracts.Services;
    using Factory;
    using Helpers.AdapterHelper;
    using Helpers.Events;
    using Measurements;
    using Obberel.DI;
    using Provisions.Repositories;
    using Sbo.ApprovationSbo;
    using Sbo.BusinessPartners;
    using Sbo.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Linq.Expressions;
    using UserFieldsDoc;
    using Common.Extentions;
    using Common.Helpers;
    using Common.Localizations;
    using Common.Verifications;

    using UserFieldsDoc.Interfaces;

    /// <summary>
    /// Keeps per-instance state between calls: the progress counters and the pending installments.
    /// Two releases running on one instance would share that state.
    /// </summary>
    public class InstallmentProvisionService : IInstallmentProvisionService
    {
        private readonly IInstallmentProvisionRepository _installmentProvisionRepository;
        private readonly IMeasurementRepository _measurementRepository;
        private readonly IInstallmentRepository _installmentRepository;
        private readonly IInstallmentProvisionOrderService _installmentProvisionOrderService;
        private readonly IBusinessPartnerSboService _businessPartnerSboService;
        private readonly IContractService _contractService;
        private readonly IContractLineService _contractLineService;
        private readonly IContractAdditiveService _contractAdditiveService;
        private readonly IMeasurementService _measurementService;
        private readonly ITableAdapterHelper _tableAdapterHelper;
        private readonly IPercentageCalculator _percCalculator;
        private readonly IUserFieldDService _userFieldDService;
        private readonly ICalculationTypeService _calculationTypeService;
        private readonly Contracts.Billings.Domain.IContractRepresentativeService _contractRepresentativeService;
        /// <summary>
        /// OnStartProcessDoc fires at 0, OnProcessDoc fires after each installment or group, and
        /// OnEndProcessDoc fires at 100. Each is raised only when a handler is attached.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;
        /// <summary>
        /// Number of provisions in the current release, set once by SetPercentageFields and passed
        /// to the percentage calculator with RowIndex.
        /// </summary>
        private int QtdTotal { get; set; }
        /// <summary>
        /// Provisions handled so far. The simple pass adds one per provision and the grouped pass
        /// adds a whole group's size, so after both passes it reaches the count of all provisions
        /// split between them.
        /// </summary>
        private int RowIndex { get; set; }

        public InstallmentProvisionService(IInstallmentProvisionRepository installmentProvisionRepository,
            IMeasurementRepository measurementRepository,
            IInstallmentRepository installmentRepository,
            IInstallmentProvisionOrderService installmentProvisionOrderService,
            IBusinessPartnerSboService businessPartnerSboService,
            IContractService contractService,
            IContractLineService contractLineService,
            IContractAdditiveService contractAdditiveService,
            IMeasurementService measurementService,
            ITableAdapterHelper tableAdapterHelper,
            IPercentageCalculator percCalculator,
            IUserFieldDService userFieldDService,
            ICalculationTypeService calculationTypeService,
            Contracts.Billings.Domain.IContractRepresentativeService contractRepresentativeService)
        {
            _installmentProvisionRepository = installmentProvisionRepository;
            _measurementRepository = measurementRepository;
            _installmentRepository = installmentRepository;
            _installmentProvisionOrderService = installmentProvisionOrderService;
            _businessPartnerSboService = businessPartnerSboService;
            _contractService = contractService;
            _contractLineService = contractLineService;
            _contractAdditiveService = contractAdditiveService;
            _measurementService = measurementService;
            _tableAdapterHelper = tableAdapterHelper;
            _percCalculator = percCalculator;
            _userFieldDService = userFieldDService;
            _calculationTypeService = calculationTypeService;
            InstallmentsToClose = new List<Installment>();
            _contractRepresentativeService = contractRepresentativeService;
        }

        /// <summary>
        /// Resets progress for a new release. Only AllowInstallmentsGroupOrSimple calls it, so
        /// calling AllowInstallments or AllowInstallmentsGroup on their own continues from the
        /// counters left by the previous run.
        /// </summary>
        private void SetPercentageFields(int qtdTotal)
        {
            QtdTotal = qtdTotal;
            RowIndex = 0;
        }

        /// <summary>
        /// Installments gathered while measurement lines are built. SaveMeasurement closes them
        /// against the new measurement id and then empties the list.
        /// </summary>
        private List<Installment> InstallmentsToClose { get; set; }

        public List<InstallmentProvision> GetInstallmentProvisions(IProvisionFilter filters)
        {
            return _installmentProvisionRepository.GetInstallmentProvisions(filters);
        }

        public List<InstallmentProvision> GetInstallmentProvisionsFromLinesCalculation(IProvisionFilter filters)
        {
            return _installmentProvisionRepository.GetInstallmentProvisionsFromLinesCalculation(filters);
        }

        /// <summary>
        /// Simple provisions are released before grouped ones, and both passes share RowIndex, so
        /// progress keeps rising across the two. ProvisionGroup only matters for partners whose
        /// release type is none.
        /// </summary>
        public void AllowInstallmentsGroupOrSimple(List<InstallmentProvision> provisions, IProvisionParam provisionParam, bool realeaseViaRepresentative)
        {
            SetPercentageFields(provisions.Count);
            // The start event carries a waiting text and hides the progress bar.
            SetOnStartProcessDoc(LanguageExtension.i18n("Aguarde..."), false);
            FillInstallmentsProvisionGroupedOrSimple(provisions, out List<InstallmentProvision> installmentsToGroup, out List<InstallmentProvision> installmentsToSimple, provisionParam.ProvisionGroup);

            AllowInstallments(installmentsToSimple, provisionParam, realeaseViaRepresentative);
            AllowInstallmentsGroup(installmentsToGroup, provisionParam, realeaseViaRepresentative);
            SetOnEndProcessDoc();
        }

        public void AllowInstallments(List<InstallmentProvision> provisions, IProvisionParam provisionParam, bool realeaseViaRepresentative)
        {
            // Empty input returns without looking up any contract.
            if (!provisions.Any()) return;
            // Grouping by contract lets the contract lookup, its validation and its user fields
            // run once per contract instead of once per installment. A failed validation throws
            // before that contract's installments are released, while measurements saved for
            // earlier contracts stay committed, since each SaveMeasurement commits on its own.
            var groupedInstallments = provisions.GroupBy(c => c.ContractId);

            foreach (var groupInstallment in groupedInstallments)
            {
                var contractTemp = _contractService.Get(groupInstallment.Key);
                ValidateAllowProvision(contractTemp, groupInstallment.Key);
                var contractUserFields = GetUserFieldsByContract(groupInstallment.Key);

                foreach (var installmentProvision in groupInstallment)
                {
                    RowIndex++;
                    // Each installment becomes its own measurement and document.
                    AllowInstallmentProvision(installmentProvision, contractTemp, contractUserFields, provisionParam, realeaseViaRepresentative);
                    SetOnProcessDoc(_percCalculator.CalcPercentageProcess(RowIndex, QtdTotal), true);
                }
            }
        }

        public void AllowInstallmentsGroup(List<InstallmentProvision> provisions, IProvisionParam provisionParam, bool realeaseViaRepresentative)
        {
            if (!provisions.Any()) return;

            // Groups share a contract and the calendar day of DueDate, and each group becomes one
            // measurement.
            var groupedInstallments = GetGroupedInstallmentsToAllow(provisions);

            foreach (var groupInstallment in groupedInstallments)
            {
                // Progress advances by the group size before the group is saved. For example, with
                // 4 provisions already done and a group of 3, RowIndex goes to 7.
                RowIndex = RowIndex + groupInstallment.Count();
                AllowInstallmentProvisionGrouped(groupInstallment.ToList(), provisionParam, realeaseViaRepresentative);
                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(RowIndex, QtdTotal), true);
            }
        }

        /// <summary>
        /// Expects a contract already validated by the caller; it is not checked again here.
        /// </summary>
        public void AllowInstallmentProvision(InstallmentProvision installmentProvision, Contract contractTemp, List<UserFieldD> contractUserFields, IProvisionParam provisionParam, bool realeaseViaRepresentative)
        {
            string comments = "Medição gerada automaticamente para provisão";
            var installmentProvisions = new List<InstallmentProvision>() { installmentProvision };
            var measurement = CreateMeasurement(installmentProvisions, contractTemp, provisionParam, comments, realeaseViaRepresentative);
            var orderProvisionParam = CreateOrderProvisionParam(contractTemp, installmentProvision.BusinessPlaceId, contractUserFields);
            // Only single-installment measurements get InstallmetId. Grouped measurements rely on
            // each line's InstallmentId instead.
            measurement.InstallmetId = installmentProvision.Id;
            SaveMeasurement(measurement, provisionParam, orderProvisionParam);
        }

        /// <summary>
        /// Contract and BusinessPlaceId are read from the first provision, as the grouping puts
        /// only one contract in each list. The contract is looked up and validated once per group.
        /// </summary>
        public void AllowInstallmentProvisionGrouped(List<InstallmentProvision> installmentProvisions, IProvisionParam provisionParam, bool realeaseViaRepresentative)
        {
            string comments = "Medição gerada automaticamente para provisão agrupada";
            var installmentProvision = installmentProvisions.FirstOrDefault();
            var contract = _contractService.Get(installmentProvision.ContractId);
            var contractUserFields = GetUserFieldsByContract(installmentProvision.ContractId);
            ValidateAllowProvision(contract, installmentProvision.ContractId);
            var measurement = CreateMeasurement(installmentProvisions, contract, provisionParam, comments, realeaseViaRepresentative);
            var orderProvisionParam = CreateOrderProvisionParam(contract, installmentProvision.BusinessPlaceId, contractUserFields);
            SaveMeasurement(measurement, provisionParam, orderProvisionParam);
        }

        public void SaveMeasurement(Measurement measurement, IProvisionParam provisionParam, IOrderProvisionParam orderProvisionParam)
        {
            // The outer scope is completed only after the inner connection transaction commits. An
            // exception rolls the connection back and is rethrown, so Complete is skipped.
            using (var scopeTrans = TransManager.GetTrans())
            {
                using (var connTrans = new ConnTrans())
                {
                    try
                    {
                        // Adding first gives the measurement its Id, which CloseInstallments uses.
                        // Header and lines are then marked Normal before the document is built,
                        // and SetModifyState marks the measurement again for the later Update.
                        _measurementRepository.Add(measurement);
                        measurement.StateRecord = eState.Normal;
                        measurement.Lines.ToList().ForEach(c => c.StateRecord = eState.Normal);
                        // The order parameters receive the saved measurement, so the document is
                        // built from it.
                        orderProvisionParam.SetMeasurement(measurement);

                        SAPbobsCOM.Documents provisionDoc =
                            _installmentProvisionOrderService.CreateDocumentXmlFile(orderProvisionParam, provisionParam);

                        // Adding the document returns the approval status and the document's
                        // DocEntry, and both are written back to the measurement before its
                        // Update.
                        IApprovationSboReturn approvationSboReturn =
                          _installmentProvisionOrderService.AddDocument(measurement, provisionDoc);

                        measurement.StatusPurchaseOrderEnum = approvationSboReturn.MeasurementStatusInvoice;
                        measurement.PurchaseOrderId = approvationSboReturn.DocEntry;
                        measurement.SetModifyState();
                        _measurementRepository.Update(measurement);
                        // Installments are closed inside the same transaction. The list is then
                        // emptied, so the next measurement starts with none pending.
                        CloseInstallments(measurement.Id);
                        InstallmentsToClose.Clear();
                        connTrans.Commit();
                    }
                    catch (Exception err)
                    {
                        connTrans.RollBack();
                        throw err;
                    }
                }
                scopeTrans.Complete();
            }
        }

        /// <summary>
        /// Checks each pending installment's status once more, after the check made when its line
        /// was built, then links it to the measurement, closes it and saves it.
        /// </summary>
        private void CloseInstallments(int measurementId)
        {
            foreach (var installment in InstallmentsToClose)
            {
                installment.ValidStatuToBill(
                    $"Parcela Nº [{installment.Id}] não está com status em aberto.\n Somente parcelas com status em aberto podem ser liberadas");
                installment.MeasurementId = measurementId;
                installment.SetClose();
                installment.SetModifyState();
                _installmentRepository.Update(installment);
            }
        }

        /// <summary>
        /// Header dates come from the earliest DueDate and the earliest DateBilling among the
        /// provisions; for example, due dates on the 5th and the 20th give the 5th. An empty list
        /// makes Min throw. Each provision adds one line and one pending installment.
        /// </summary>
        public Measurement CreateMeasurement(List<InstallmentProvision> installmentProvisions, Contract contract, IProvisionParam provisionParam, string comments, bool realeaseViaRepresentative)
        {
            var measurement = CreateMeasurementAndFillHeader(contract,
                installmentProvisions.Min(c => c.DueDate), comments, provisionParam, installmentProvisions.Min(c => c.DateBilling), realeaseViaRepresentative);

            foreach (var installmentProvision in installmentProvisions)
            {
                var measurementLine = CreateMeasurementLineAndFill(installmentProvision, contract);
                measurement.Lines.Add(measurementLine);
            }

            return measurement;
        }

        public Measurement CreateMeasurementAndFillHeader(Contract contract, DateTime dueDate, string comments, IProvisionParam provisionParam, DateTime dateBilling, bool realeaseViaRepresentative)
        {
            // The header is created with logging disabled and filled from the contract's header
            // data before the overrides below.
            var measurement = _tableAdapterHelper.DisableLog(DBContractOne.CreateObject<Measurement>());
            measurement.FillByContractHeaderInfo(contract);

            // The representative's partner replaces the contract's partner only when the contract
            // allows a partner change, the caller asked for it, and a representative exists.
            // Otherwise the header keeps the contract's partner.
            if (contract.AllowChangePartner & realeaseViaRepresentative)
            {
                var representative = _contractRepresentativeService.GetByContractId(contract.Id);
                if (representative != null)
                {
                    measurement.CardName = representative.CardName;
                    measurement.CardCode = representative.CardCode;
                }
            }

            // The measurement is marked as sourced from a measurement with an approved order
            // status. The approval sequence and user-field validation are switched off, and
            // SetApprove is called.
            measurement.NotGenerateApprovalSequence = true;
            measurement.SourceEnum = MeasurementSourceEnum.Medicao;
            measurement.StatusPurchaseOrderEnum = MeasurementStatusInvoiceEnum.Approved;
            measurement.RmvCalculationTypeEnum = contract.RmvCalculationTypeEnum;

            // CreateDate and DateAdd both take the server date. The reference range is the release
            // period from provisionParam, not the provision's own dates.
            measurement.CreateDate = measurement.DateAdd = provisionParam.ServerDate;
            measurement.DueDate = dueDate;
            measurement.Comments = comments;
            measurement.NotValiUserField = true;
            measurement.SetApprove();

            measurement.ReferenceDateInitial = provisionParam.StartDate;
            measurement.ReferenceDateFinal = provisionParam.EndDate;

            // This writes into the shared provisionParam, so the document built later in
            // SaveMeasurement uses this measurement's billing date. In a batch, each measurement
            // overwrites the value left by the previous one.
            if (provisionParam.Setting.ConsiderBillingDateOnBillingSupplier)
            {
                provisionParam.ProvisionDocDate = dateBilling;
                provisionParam.ProvisionTaxDate = dateBilling;
            }

            return measurement;
        }

        public MeasurementLine CreateMeasurementLineAndFill(InstallmentProvision installmentProvision, Contract contract)
        {
            // Throws if the contract line is missing, and again below if the installment is not
            // open.
            var contractLine = _contractLineService.Get(installmentProvision.ContractLineId);

            if (contractLine == null)
                throw new Exception($"Linha do contrato Nº [{installmentProvision.ContractLineId}] não encontrada");

            var messageError =
                $"Parcela Nº [{installmentProvision.Id}] não está com status em aberto.\n Somente parcelas com status em aberto podem ser provisionadas.";

            var measurementLine = _tableAdapterHelper.DisableLog(DBContractOne.CreateObject<MeasurementLine>());
            var installment =
                _tableAdapterHelper.DisableLog(_installmentProvisionRepository.GetInstallment(installmentProvision.Id));
            // The installment is queued for closing here, before SaveMeasurement runs, which is
            // why lines must be built before saving.
            InstallmentsToClose.Add(installment);
            installment.ValidStatuToBill(messageError);
            measurementLine.FillByContractLine(contractLine);
            measurementLine.FillOcrCode(contract, contractLine);
            measurementLine.WhsCode = contractLine.WhsCode;
            measurementLine.MeasurementByEnum = MeasurementByEnum.ByValue;
            // The measured value is rounded to 6 decimals, so 100.1234567 becomes 100.123457,
            // while InstallmentDocTotal keeps the unrounded total.
            measurementLine.MeasurementValue = Math.Round(installment.DocTotal, 6);
            measurementLine.InstallmentId = installment.Id;
            measurementLine.InstallmentDocTotal = installment.DocTotal;

            measurementLine.NotValiUserField = true;
            return measurementLine;
        }

        #region Helpers
        /// <summary>
        /// Decides per business partner. Installments go to the grouped list when the partner's
        /// release type is grouped, or when it is none and allowGroup is true; any other type sends
        /// them to the simple list. For example, a partner with type none and allowGroup false ends
        /// up simple.
        /// </summary>
        public void FillInstallmentsProvisionGroupedOrSimple(List<InstallmentProvision> billCalculations, out List<InstallmentProvision> installmentsToGrouped, out List<InstallmentProvision> installmentsToSimple, bool allowGroup)
        {
            installmentsToGrouped = new List<InstallmentProvision>();
            installmentsToSimple = new List<InstallmentProvision>();
            var installmentsGroupedByCardCode = billCalculations.GroupBy(c => c.CardCode);

            foreach (var installmentsGroup in installmentsGroupedByCardCode)
            {
                // The release type is looked up once per card code.
                int releaseType = _businessPartnerSboService.GetReleaseInstallmentType(installmentsGroup.Key);
                // Refiltering the whole list by card code selects the same provisions as the
                // current group.
                var installmentsToAllow = billCalculations.AsQueryable().Where(GetInstallmentsToAllow(installmentsGroup.Key));

                if (_businessPartnerSboService.IsReleaseInstallmentGrouped(releaseType) || (_businessPartnerSboService.IsReleaseInstallmentNone(releaseType) & allowGroup))
                    installmentsToGrouped.AddRange(installmentsToAllow);
                else
                    installmentsToSimple.AddRange(installmentsToAllow);
            }
        }

        /// <summary>
        /// The comparison calls Equals on the provision's CardCode, so that CardCode must not be
        /// null.
        /// </summary>
        public Expression<Func<InstallmentProvision, bool>> GetInstallmentsToAllow(string cardCode)
        => c => c.CardCode.Equals(cardCode);

        /// <summary>
        /// The key uses DueDate.Date, so one contract's installments due on the same day at
        /// different times share a group. Anonymous keys compare by value.
        /// </summary>
        public IEnumerable<IGrouping<object, InstallmentProvision>> GetGroupedInstallmentsToAllow(IEnumerable<InstallmentProvision> provision)
        => provision.GroupBy(c => new { Contract = c.ContractId, DueDate = c.DueDate.Date });

        /// <summary>
        /// The measurement is not set here; SaveMeasurement attaches it after the measurement is
        /// added.
        /// </summary>
        public IOrderProvisionParam CreateOrderProvisionParam(Contract contract, int bplId, List<UserFieldD> contractUserFields)
        {
            IOrderProvisionParam orderProvisionParam = new OrderProvisionParam()
            {
                Contract = contract,
                BplId = bplId,
                ContractUserFields = contractUserFields
            };

            return orderProvisionParam;
        }

        /// <summary>
        /// Returns the definitions from GetUserFields for the contract header place. Only fields
        /// flagged OnSap whose prefixed column exists in the contract data and is not null get the
        /// contract's value; the others keep the Value they came with.
        /// </summary>
        public List<UserFieldD> GetUserFieldsByContract(int contractId)
        {
            var helperParams = new UserFieldHelperParams(Contract.Definition.TableName,
                    Contract.FieldsName.Id,
                    contractId, Approvals.ApprovalPlaceEnum.Contract,
                    UserFieldDocumentLineTypeEnum.Header);

            var contractDataUserFields = _userFieldDService.GetDocument(helperParams.TableName, helperParams.FieldName, helperParams.Id);
            var userFields = _userFieldDService.GetUserFields(helperParams.ApprovalPlaceType, helperParams.DocumentLineType);

            // Only the first row of the contract data is read, since the document is fetched by
            // the contract Id.
            foreach (var userField in userFields.Where(c => c.OnSap))
                if (contractDataUserFields.Columns.Contains(Prefix.UserFieldName(userField.FieldName)) && !Verify.IsNullOrDbNull(contractDataUserFields.Rows[0][Prefix.UserFieldName(userField.FieldName)]))
                    userField.Value = contractDataUserFields.Rows[0][Prefix.UserFieldName(userField.FieldName)];

            return userFields;
        }

        /// <summary>
        /// Checks run in order: missing contract, inactive contract, then the user's classification
        /// and the contract's additives. Each check throws on failure.
        /// </summary>
        public void ValidateAllowProvision(Contract contract, int contractId)
        {
            if (contract == null)
                throw new Exception($"Contrato Nº [{contractId}] não encontrado");

            if (!contract.IsActived())
                throw new Exception("Contrato não está ativo");

            _measurementService.ValidClassificationUser(contractId);
            _contractAdditiveService.ValidAdditiveMultipleAdjustmentOrPartnerChange(contractId);
        }

        /// <summary>
        /// Plain installment provisions come first and calculated ones follow. Reference dates are
        /// set before the scripts run because the calculation query reads ReferenceDateInitial and
        /// ReferenceDateFinal.
        /// </summary>
        public List<InstallmentProvision> GetInstallmentProvisionsViewModel(IProvisionFilter filters)
        {
            var viewModelList = new List<InstallmentProvision>();
            var installmentProvisions = GetInstallmentProvisions(filters);
            var calculationProvisions = GetInstallmentProvisionsFromLinesCalculation(filters);
            SetReferenceDates(calculationProvisions, filters.StartDate);
            AddCalculationLines(calculationProvisions);
            viewModelList.AddRange(installmentProvisions);
            viewModelList.AddRange(calculationProvisions);
            return viewModelList;
        }

        private void AddCalculationLines(List<InstallmentProvision> lines)
        {
            // Grouping by contract does not change the result, since every line is handled on its
            // own.
            var linesGroupedByContract = lines.GroupBy(c => c.ContractId);

            foreach (var lineContract in linesGroupedByContract)
            {
                foreach (var line in lineContract)
                {
                    AddCalculationScript(line);
                }
            }
        }

        /// <summary>
        /// Each range starts from the base month and the line's ReferenceDate day, clamped to the
        /// base month's last day. It then goes back the recurrence length and ends the day before.
        /// For example, day 10 with trimester recurrence runs from the 10th three months earlier to
        /// the 9th of the base month, and day 31 in a 30-day base month uses the 30th.
        /// </summary>
        public void SetReferenceDates(List<InstallmentProvision> linesCalcs, DateTime dateBase)
        {
            // An unset base date is rejected before any line is touched.
            if (dateBase <= DateTime.MinValue)
                throw new Exception(LanguageExtension.i18n("Data base não informada para cálculo de referência inicial e final"));

            int lastDayOfMonth = dateBase.LastDayOfMonth().Day;

            foreach (var calc in linesCalcs)
            {
                // Lines without a ReferenceDate are skipped and keep their existing range.
                if (calc.ReferenceDate <= DateTime.MinValue)
                    continue;

                int day = calc.ReferenceDate.Day;
                var matchDay = day <= lastDayOfMonth ? day : lastDayOfMonth;
                var reference = new DateTime(dateBase.Year, dateBase.Month, matchDay);
                var recurrentMonth = GetRecurrentMonth(calc.RecurrenceTypeEnum);

                var startDate = reference.AddMonths(-recurrentMonth).Date;
                var endDate = reference.AddDays(-1).Date;

                calc.ReferenceDateInitial = startDate;
                calc.ReferenceDateFinal = endDate;
            }
        }

        /// <summary>
        /// Only calculation-script lines change. Their DocTotal is replaced by the query's total,
        /// and the script also keeps both the query text and the final query.
        /// </summary>
        public void AddCalculationScript(InstallmentProvision line)
        {
            if (!line.IsCalculationScript())
                return;

            var calculationType = DBContractOne.GetByKey<CalculationType>(line.CalculationTypeId);
            var queryResult = GetQueryResult(calculationType, line);
            var calculationScript = CreateBillCalcScript(calculationType, queryResult);

            line.BillCalcSript = calculationScript;
            line.DocTotal = calculationScript.DocTotal;
            line.Expression = calculationScript.CalculationTypeQuery;
            line.ExpressionFinal = calculationScript.CalculationTypeQueryFinal;
        }

        private BillingCalculationScript CreateBillCalcScript(CalculationType calculationType, CalculationTypeQueryResult queryResult)
        {
            var calcScript = DBContractOne.CreateObject<BillingCalculationScript>();
            calcScript.CalculationTypeId = calculationType.ID;
            calcScript.CalculationTypeDesc = calculationType.Description;
            calcScript.CalculationTypeQuery = calculationType.Query;
            calcScript.DocTotal = queryResult.Total;
            calcScript.BaseValue = queryResult.BaseValue;
            calcScript.CalculationTypeQueryFinal = queryResult.QueryFinal;
            return calcScript;
        }

        /// <summary>
        /// The query gets the contract, the line, the due date and the reference range passed
        /// through FirstHour and LastHour. ValidQueryRows runs before any value is read.
        /// </summary>
        private CalculationTypeQueryResult GetQueryResult(CalculationType calculationType, InstallmentProvision line)
        {
            var queryColumn = new CalculationTypeQueryColumn();
            queryColumn.ContractId = line.ContractId;
            queryColumn.ContractLineId = line.ContractLineId;
            queryColumn.DueDate = line.DueDate;
            queryColumn.InitialReferenceDate = line.ReferenceDateInitial.FirstHour();
            queryColumn.FinalReferenceDate = line.ReferenceDateFinal.LastHour();
            CalculationTypeQueryResult queryResult = _calculationTypeService.ExecuteQuery(queryColumn, calculationType);
            _calculationTypeService.ValidQueryRows(queryResult.Table, calculationType.Description);
            SetValueFromDataTable(queryResult, calculationType, line);
            return queryResult;
        }

        /// <summary>
        /// Reads BaseValue and Total from the first row only. A null table or zero rows leaves both
        /// as ExecuteQuery returned them.
        /// </summary>
        private void SetValueFromDataTable(CalculationTypeQueryResult queryResult, CalculationType calculationType, InstallmentProvision line)
        {
            var calculationTypeId = calculationType.ID;
            var queryResultTable = queryResult.Table;

            if (!Verify.IsNullOrDbNull(queryResultTable))
            {
                if (Verify.IsNullOrZero(queryResultTable.Rows.Count)) return;
                DataRow dataRow = queryResultTable.Rows[0];
                queryResult.BaseValue = dataRow[CalculationTypeQueryColumn.QueryResultColumns.BaseValue]
                    .To<decimal>();
                queryResult.Total = dataRow[CalculationTypeQueryColumn.QueryResultColumns.Total]
                    .To<decimal>();
            }
        }

        /// <summary>
        /// Months to step back for the reference start: none, no recurrence, monthly and any
        /// unlisted type give 1; bimonthly gives 2, trimester 3, semester 6 and yearly 12.
        /// </summary>
        private int GetRecurrentMonth(RecurrenceTypeEnum recurrenceType)
        {
            switch (recurrenceType)
            {
                case RecurrenceTypeEnum.None:
                case RecurrenceTypeEnum.NoRecurrence:
                case RecurrenceTypeEnum.Monthly:
                    return 1;
                case RecurrenceTypeEnum.Yearly:
                    return 12;
                case RecurrenceTypeEnum.Bimonthly:
                    return 2;
                case RecurrenceTypeEnum.Trimester:
                    return 3;
                case RecurrenceTypeEnum.Semester:
                    return 6;
                default:
                    return 1;
            }
        }
        #endregion

        #region Process Doc
        /// <summary>
        /// The start event always reports 0 percent, whatever the description.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar));
        }

        /// <summary>
        /// The end event always reports 100 percent.
        /// </summary>
        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar));
        }

        /// <summary>
        /// Progress events carry an empty description.
        /// </summary>
        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar));
        }
        #endregion
    }
}
