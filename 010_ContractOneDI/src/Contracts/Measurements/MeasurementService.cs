/*
 * Coordinates the saving, validation and follow-up work for contract measurements. It sits between
 * callers and the measurement, instalment, down-payment, classification, cost-centre and
 * user-field services injected into it. AddMeasurement and UpdateMeasurement first run the checks
 * for the user's classification, cost centres and additional expenses. They then save through Add
 * or Update and re-check each linked down payment's balance. Last, they close instalments, and on
 * update they may also approve or resend to approval. Instalment handling follows a set order:
 * when a measurement is pending correction, its old instalment is reopened before the line's own
 * instalment is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.CenterCosts;
using ContractOne.DI.Approvals;
using ContractOne.DI.Helpers;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Validations;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Measurements;
using ContractOne.Common;
using ContractOne.Common.Verifications;
using ContractOne.Common.Extentions;
using ContractOne.DI.Contracts.Measurements.Repositories;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Measurements.Services;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.ContractDownPayments;
using ContractOne.Common.Localizations;
using ContractOne.Domain;
using ContractOne.DI.Settings.ClassificationsUsers;
using ContractOne.DI.Sbo.CenterCostsCodes;

namespace ContractOne.DI.Contracts.Measurements
{
    public class MeasurementService : IMeasurementService
    {
        /// <summary>
        /// Every dependency is set once by the constructor and only read afterwards.
        /// </summary>
        private IMeasurementRepository _measurementRepository;
        private IDataBaseHelperRepository _dataBaseHelperRepository;
        private IPaymentMethodRepository _paymentMethodRepository;
        private IInstallmentRepository _installmentRepository;
        private IUserFieldDService _userFieldDService;
        private IClassificationService _classificationService;
        private ITableAdapterHelper _tableAdapterHelper;
        private IContractDownPaymentService _contractDownPaymentService;
        private ICenterCostsCodeService _centerCostsCodeService;

        public MeasurementService(IMeasurementRepository measurementRepository,
                                  IDataBaseHelperRepository dataBaseHelperRepository,
                                  IPaymentMethodRepository paymentMethodRepository,
                                  IInstallmentRepository installmentRepository,
                                  IUserFieldDService userFieldDService,
                                  IClassificationService classificationService,
                                  ITableAdapterHelper tableAdapterHelper,
                                  IContractDownPaymentService contractDownPaymentService,
                                  ICenterCostsCodeService centerCostsCodeService)
        {
            _measurementRepository = measurementRepository;
            _dataBaseHelperRepository = dataBaseHelperRepository;
            _paymentMethodRepository = paymentMethodRepository;
            _installmentRepository = installmentRepository;
            _userFieldDService = userFieldDService;
            _classificationService = classificationService;
            _tableAdapterHelper = tableAdapterHelper;
            _contractDownPaymentService = contractDownPaymentService;
            _centerCostsCodeService = centerCostsCodeService;
        }

        public Measurement Get(int id)
        {
            return _measurementRepository.Get(id);
        }

        public Measurement GetByKey(int measurementId)
        {
            // The key object is built through the adapter helper, and only its Id is filled before
            // the repository looks it up.
            var measurement = _tableAdapterHelper.CreateObject<Measurement>();
            measurement.Id = measurementId;

            var res = _measurementRepository.GetByKey(measurement);
            // The message carries the requested id in its {0} placeholder.
            if (res is null) throw new Exception("Medição Nº [{0}] não encontrada".Fmt(measurementId));

            return res;
        }

        public int GetFistUsageByMeasurement(int measurementId)
        {
            return _measurementRepository.GetFistUsageByMeasurement(measurementId);
        }

        public void Add(Measurement measurement)
        {
            _measurementRepository.Add(measurement);
            // After the repository insert, the header and every line are marked NoChanged, so a
            // later save sees them as persisted and not new.
            measurement.StateRecord = eState.NoChanged;
            measurement.Lines.ToList().ForEach(c => c.StateRecord = eState.NoChanged);
        }

        public void Update(Measurement measurement)
        {
            _measurementRepository.Update(measurement);
            // Only the header state is reset here; line states keep whatever the caller or the
            // repository left on them.
            measurement.StateRecord = eState.NoChanged;
        }

        public void ValidateIfYouCanChangeTheValue(Measurement currMeasurement)
        {
            // The check runs only when DocTotal is above zero; a measurement with a zero or
            // negative total can change its preliminary values freely.
            if (currMeasurement.DocTotal > 0)
            {
                var measurement = DBContractOne.GetByKey<Measurement>(currMeasurement.Id);

                // SequenceEqual compares line by line in order, so a changed value, a reordered
                // line or a different line count all count as a change. For example, stored values
                // [10, 20] against current [20, 10] throw.
                if (currMeasurement.Lines.Select(x => x.PreliminaryMeasurementValue).SequenceEqual(measurement.Lines.Select(x => x.PreliminaryMeasurementValue)) == false
                   || currMeasurement.Lines.Select(x => x.PreliminaryQuantity).SequenceEqual(measurement.Lines.Select(x => x.PreliminaryQuantity)) == false)
                    throw new Exception("O usuario não pode alterar o valor da pré-medição".i18n());
            }
        }

        public void AddMeasurement(Measurement measurement)
        {
            // The classification check runs before anything else, so a user without access is
            // rejected before any validation or write.
            ValidClassificationUser(measurement.ContractId);

            // The cost-centre check skips only the lines that have all five distribution codes
            // empty.
            var linesWithCostCentre = measurement.Lines.Where(o =>
                !(o.OcrCode == "" && o.OcrCode2 == "" && o.OcrCode3 == "" && o.OcrCode4 == "" && o.OcrCode5 == "")).ToList();
            if (linesWithCostCentre.Any())
                ValidOcrCode(linesWithCostCentre);

            // Each additional expense validates itself, and the first one that throws stops the
            // add before anything is saved.
            ValidateAdditinalExpenses(measurement);

            // Only the DocEntry of each down payment is kept. It is needed for the balance check
            // after the insert.
            var downPaymentList = measurement.MsrDownPayments
                .Select(d => d.DocEntry)
                .ToList();

            measurement.CreateDate = _dataBaseHelperRepository.GetServerDate();

            // The balance check and the instalment closing run after the insert. They take 0 as
            // the measurement to ignore, whereas UpdateMeasurement passes the measurement's own
            // Id.
            Add(measurement);
            ExistBalanceInTheAdvance(measurement, 0, downPaymentList);
            CloseInstallments(measurement);
        }

        private void ValidOcrCode(List<MeasurementLine> measurementLines)
        {
            string message = "";
            // A line passes if any one of its five distribution codes matches an active cost
            // centre; it is flagged only when none of them match.
            List<CenterCostsCode> ocrCodeList = _centerCostsCodeService.GetActivedCenterConsts();
            List<ItemErro<string>> itemsWithInactiveCenterCost = measurementLines
                .Where(m => !ocrCodeList
                    .Any(o =>
                        o.OcrCode == m.OcrCode
                        || o.OcrCode == m.OcrCode2
                        || o.OcrCode == m.OcrCode3
                        || o.OcrCode == m.OcrCode4
                        || o.OcrCode == m.OcrCode5))
                .Select(m => new ItemErro<string>(m.ItemName)).ToList();
            if (itemsWithInactiveCenterCost.Any())
            {
                // One message line is collected per flagged item, so a single exception reports
                // every flagged line at once.
                foreach (var item in itemsWithInactiveCenterCost)
                {
                    message += "O centro de custo da linha {0} está inativo {1}".i18n(item.ItemName, Environment.NewLine);
                }
                throw new Exception(message);
            }
        }

        public void UpdateMeasurement(Measurement measurement)
        {
            ValidClassificationUser(measurement.ContractId);
            // Attachments are validated before the transaction opens.
            measurement.Documents.ForEach(doc => doc.ValidateAttachments());

            var downPaymentList = measurement.MsrDownPayments
                .Select(d => d.DocEntry)
                .ToList();

            // Every step from here on runs inside one transaction, and Complete is reached only if
            // no step throws.
            using (var tran = TransManager.GetTrans("default", true))
            {
                measurement.ValidIfHasLines();
                measurement.UpdateUserField();

                // The prorated discount is spread onto the lines before the user validations and
                // the save, so both see the line values after that spread.
                measurement.CalcDiscProratedMsrInLine();

                UserValidationService.ExecuteValidation(ValidationPlaceEnum.Measurement, measurement.Id,
                    UserValidation.TransactionType.Update);

                // Only measurements pending approval or pending preliminary measurement have their
                // preliminary lines validated and their pending or preliminary invoice state set.
                if (measurement.IsPendingApproval() || measurement.IsPendingPreliminaryMeasurment())
                {
                    measurement.ValidLinesOfPreliminaryMeasurment();
                    measurement.SetPendingOrPreliminaryInvoice();
                }

                ValidateAdditinalExpenses(measurement);
                Update(measurement);
                // Passing the measurement's own Id to the balance check lets the calculation leave
                // out this measurement's current usage of each down payment.
                ExistBalanceInTheAdvance(measurement, measurement.Id, downPaymentList);

                // If the preliminary values across all lines add up to more than zero, for example
                // lines of 100 and 0 making 100, the measurement is approved and its value
                // deduced, unless it is pending correction.
                if (measurement.Lines.ToList().Sum(x => x.PreliminaryMeasurementValue) > 0
                    && !measurement.IsPendingCorrection())
                {
                    measurement.Approve();
                    measurement.DeduceValue();
                }

                // A measurement pending correction gets a per-line correction check, instalment
                // reconciliation and a new approval round inside the same transaction.
                if (measurement.IsPendingCorrection())
                {
                    measurement.Lines.ToList().ForEach(c => c.ValidateWhenCorrecting());
                    CloseInstallments(measurement);
                    ReSendToApproval(measurement);
                }

                tran.Complete();
            }
        }

        private void ExistBalanceInTheAdvance(Measurement measurement, int measurementIdToIgnore, List<int> downPaymentList)
        {
            // Each down payment is checked on its own, and the first one with a negative balance
            // stops the loop with an exception. A balance of exactly zero passes.
            foreach (var item in downPaymentList)
            {
                var balance = _contractDownPaymentService.GetBalance(measurement.ContractTypeEnum,
                    measurementIdToIgnore,
                    item);

                if (balance < 0)
                {
                    throw new Exception("O documento de entrada do adiantamento {0} não possui saldo disponível.".i18n(item));
                }
            }
        }

        public void ReSendToApproval(Measurement measurement)
        {
            var approvalService = ApprovalServiceFactory.CreateApprovalForMeasurement();
            // The resend passes 0 as its second argument and the connected user's name as the
            // actor.
            approvalService.ReSendToApproval(measurement.Id, 0, Connection.Instance.ConnectionParameter.UserName);
        }

        public void Corrected(int measurementId)
        {
            var measurement = this.GetByKey(measurementId);

            // Correction is only allowed from the pending-correction state; any other state throws
            // before any instalment is touched.
            if (!measurement.IsPendingCorrection())
                throw new Exception($"Somente é possível corrigir medições pendentes de correção.");

            ValidClassificationUser(measurement.ContractId);
            CloseInstallments(measurement);
            ReSendToApproval(measurement);

            // The contract's measurement total is recalculated last, after the instalments are
            // closed and the approval has been resent.
            new Contract().UpdateMeasurmentTotal(measurement.ContractId);
        }

        public void ValidClassificationUser(int contractId)
        {
            ClassificationUserRestrictAccess classificationUser = _classificationService.GetClassificationUserRestrictAccess();
            // The classification lookup and check run only when the restrict-measurement setting
            // is on; otherwise the method returns without checking.
            if (classificationUser.RestrictMeasurementByClassification)
            {
                var classificationId = _classificationService.GetClassificationIdByContractId(contractId);

                _classificationService.ValidateClassificationUser(
                    classificationId,
                    Connection.Instance.ConnectionParameter.UserName,
                    "medições");
            }
        }

        public void SetMeasurementByContractCompanySrc(Measurement measurement,
                                                       ContractCompanySource cntCompSource,
                                                       string companyDb)
        {
            measurement.CompanyId = cntCompSource.CompanySourceId;
            // The source company's payment method is used only when it is non-empty and linked to
            // the measurement's partner in the given company database; otherwise the existing
            // payment method stays.
            if (!string.IsNullOrEmpty(cntCompSource.PayMethCod))
                if (_paymentMethodRepository.IsLinkedToPartner(companyDb, measurement.CardCode, cntCompSource.PayMethCod))
                    measurement.PaymentMethod = cntCompSource.PayMethCod;

            if (!string.IsNullOrEmpty(cntCompSource.WhsCode))
            {
                // Only lines whose warehouse differs from the source warehouse are overwritten and
                // marked modified, so unchanged lines keep their state.
                foreach (MeasurementLine line in measurement.Lines)
                    if (line.WhsCode != cntCompSource.WhsCode)
                    {
                        line.WhsCode = cntCompSource.WhsCode;
                        line.SetModifyState();
                    }
            }

            // The header is marked modified in every case, even when nothing above changed.
            measurement.SetModifyState();
        }

        public void Cancel(Measurement measurement, bool cancelMeasurement = false)
        {
            _measurementRepository.Cancel(measurement, cancelMeasurement);
        }

        public void CloseInstallments(Measurement measurement)
        {
            foreach (MeasurementLine msrLine in measurement.Lines)
            {
                // The contract-type and state check is repeated for each line. Lines of a
                // non-provider contract, or a measurement in any other state, are skipped without
                // error.
                if (new ContractQuery().IsContractType(measurement.ContractId, ContractTypeEnum.Provider) 
                    && (measurement.IsPendingApproval() || measurement.IsApproved()
                    || measurement.IsPendingCorrection()
                    || measurement.IsPendingPreliminaryMeasurment()))
                if (msrLine.IsBillingWithInstallments() && msrLine.IsMeasured())
                {
                    // A measured line billed with instalments must name an instalment; an Id of 0
                    // throws.
                    if (msrLine.InstallmentId == 0) throw new Exception("Não há parcela informada na linha de medição");
                    // Any reopening for a correction happens before this line's instalment is
                    // read, so the read sees the reopened state.
                    this.ReOpenInstallmentWhenPendingCorrection(measurement, msrLine);
                    Installment installment = _installmentRepository.Get(msrLine.InstallmentId);
                    if (installment is null)
                        throw new Exception($"Parcela Nº [{msrLine.InstallmentId}] não encontrada.");
                    // An instalment found already closed is skipped, and later lines are still
                    // handled.
                    if (installment.IsClosed()) continue;
                    // Closing stores the line's MeasurementId on the instalment, which links it to
                    // the measurement that closed it.
                    installment.MeasurementId = msrLine.MeasurementId;
                    installment.SetClose();
                    installment.SetModifyState();
                    _installmentRepository.Update(installment);
                }
            }
        }

        public void ReOpenInstallmentWhenPendingCorrection(Measurement measurement, MeasurementLine msrLine)
        {
            if (measurement.IsPendingCorrection())
            {
                // The repository picks which instalment to reopen for the line; when it finds
                // none, the method does nothing.
                var installment = _measurementRepository.GetInstallmentToReOpen(msrLine);

                if (installment is null)
                    return;

                // Reopening clears the link by setting MeasurementId to 0, which reverses what
                // CloseInstallments stores.
                installment.MeasurementId = 0;
                installment.SetOpen();
                installment.SetModifyState();
                _installmentRepository.Update(installment);
            }
        }

        public void FillContractLineUserFieldsTempInMeasurementLine(MeasurementLine measurementLine)
        {
            // The user-field lookup targets the contract line that this measurement line came
            // from, keyed by ContractLineId.
            var userFieldsHelper = new UserFieldHelperParams(ContractLine.Definition.TableName,
                ContractLineAbstract.FieldsName.Id,
                measurementLine.ContractLineId,
                ApprovalPlaceEnum.Contract,
                UserFieldDocumentLineTypeEnum.Line);

            var userFieldsAssociated = _userFieldDService.GetDocument(userFieldsHelper.TableName, userFieldsHelper.FieldName, userFieldsHelper.Id);
            var userFields = _userFieldDService.GetUserFields(userFieldsHelper.ApprovalPlaceType, userFieldsHelper.DocumentLineType);

            // Only user fields flagged OnSap are filled. A field is copied from the first row when
            // that column exists and holds a value that is neither null nor DBNull; otherwise it
            // keeps the value GetUserFields returned.
            foreach (var userField in userFields.Where(c => c.OnSap))
            {
                if (userFieldsAssociated.Columns.Contains(userField.FieldName.UserFieldName()))
                    if (!userFieldsAssociated.Rows[0][userField.FieldName.UserFieldName()].IsNullOrDbNull())
                        userField.Value = userFieldsAssociated.Rows[0][userField.FieldName.UserFieldName()];
            }

            // The temporary list is cleared before the new fields are added, so repeated calls
            // replace the previous contents.
            measurementLine.ContractLineUserFieldsTemp.Clear();
            measurementLine.ContractLineUserFieldsTemp.AddRange(userFields);
        }

        private void ValidateAdditinalExpenses(Measurement measurement)
        {
            foreach (Contracts.Measurements.MeasurementAdditionalExpenses.MeasurementAdditionalExpense additionalExpense in measurement.AdditionalExpenses)
                additionalExpense.Validate();
        }
    }
}
