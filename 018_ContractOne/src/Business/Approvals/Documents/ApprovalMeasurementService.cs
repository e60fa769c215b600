/*
 * Runs a measurement through the approval workflow: approve, disapprove, send back for correction,
 * and resubmit. Approval checks status and required documents, then may create a purchase order
 * and, when the contract classification asks for it, an accounting entry, all before the
 * measurement is saved. Disapproval and correction give each line's and discount's balance back to
 * the contract, set a closed contract active again and reopen measured installments. Resubmitting
 * a corrected measurement trims small excesses, records a price-guarantee additive and deducts
 * balances again through ContractLineBalance rows, where the row with the highest Id holds the
 * running balance. Every public action writes a history entry.
 */
using ContractOne.Business.AccountingDeterminations;
using ContractOne.Business.Accountings;
using ContractOne.Business.Approvals;
using ContractOne.Business.Templates;
using ContractOne.DI.Contracts;
using ContractOne.Domain;
using ContractOne.Domain.Approvals.Documents;
using ContractOne.Domain.BusinessOne.businessPartners;
using ContractOne.Domain.BusinessOne.Items;
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Company;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.MeasurementsDiscount;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Security.Settings.Validations;
using ContractOne.Domain.Services.Approvals.Documents;
using ContractOne.Domain.Services.Classifications;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Domain.Services.Measurements;
using ContractOne.Domain.Services.Settings.Validation;
using System;
using System.Collections.Generic;
using System.Linq;
using IContractService = ContractOne.Domain.Services.Contracts.IContractService;
using InstallmentStatusEnum = ContractOne.Domain.Contracts.ContractLines.Installments.InstallmentStatusEnum;
using HistSourceEnum = ContractOne.Domain.Historics.HistSourceEnum;
using MeasurementStatusInvoiceEnum = ContractOne.Domain.Measurements.MeasurementStatusInvoiceEnum;

namespace ContractOne.Business.Approvals.Documents
{
    /// <summary>
    /// Approval handler for the Measurement place. The line-level hooks act on the whole
    /// measurement, so a measurement is approved, disapproved or corrected as one document.
    /// </summary>
    public class ApprovalMeasurementService : IApprovalMeasurementService
    {
        /// <summary>
        /// The class holds only these readonly collaborators and no per-call state, so each method
        /// loads the measurement, contract or lines it needs again from the repositories instead of
        /// sharing them between calls.
        /// </summary>
        private readonly IMeasurementRepository _measurementRepository;
        private readonly IUserValidationService _userValidationService;
        private readonly IMeasurementHistService _measurementHistService;        
        private readonly ISettingRepository _settingRepository;
        private readonly IContractRepository _contractRepository;
        private readonly IContractService _contractService;
        private readonly IInstallmentRepository _installmentRepository;
        private readonly IContractLineRepository _contractLineRepository;
        private readonly IContractAdditiveRepository _contractAdditiveRepository;
        private readonly IContractAdditiveService _contractAdditiveService;
        private readonly IContractLineBalanceRepository _contractLineBalanceRepository;
        private readonly IDocumentPurchaseRepository _documentPurchaseRepository;
        private readonly IMeasurementQuerysRepository _measurementQuerysRepository;
        private readonly IClassificationService _classificationService;
        private readonly ICompanySourceRepository _companySourceRepository;
        private readonly IAccountingEntryService _accountingEntryService;
        private readonly IBusinessPartnerRepository _businessPartnerRepository;
        private readonly IItemRepository _itemRepository;
        private readonly IAccountingDeterminationService _accountingDeterminationService;
        private readonly IContractMeasurementDiscountRepository _contractMeasurementDiscountRepository;

        public ApprovalMeasurementService(IMeasurementRepository measurementRepository,
                                          IUserValidationService userValidationService,
                                          IMeasurementHistService measurementHistService,
                                          ISettingRepository settingRepository,
                                          IContractRepository contractRepository,
                                          IContractService contractService,
                                          IInstallmentRepository installmentRepository,
                                          IContractLineRepository contractLineRepository,
                                          IContractAdditiveRepository contractAdditiveRepository,
                                          IContractLineBalanceRepository contractLineBalanceRepository,
                                          IDocumentPurchaseRepository documentPurchaseRepository,
                                          IMeasurementQuerysRepository measurementQuerysRepository,
                                          IClassificationService classificationService,
                                          ICompanySourceRepository companySourceRepository,
                                          IAccountingEntryService accountingEntryService,
                                          IBusinessPartnerRepository businessPartnerRepository,
                                          IItemRepository itemRepository,
                                          IAccountingDeterminationService accountingDeterminationService,
                                          IContractMeasurementDiscountRepository contractMeasurementDiscountRepository
                                          )
        {            
            _measurementRepository = measurementRepository;
            _userValidationService = userValidationService;
            _measurementHistService = measurementHistService;
            _settingRepository = settingRepository;
            _contractRepository = contractRepository;
            _contractService = contractService;
            _installmentRepository = installmentRepository;
            _contractLineRepository = contractLineRepository;
            _contractAdditiveRepository = contractAdditiveRepository;
            _contractLineBalanceRepository = contractLineBalanceRepository;
            _documentPurchaseRepository = documentPurchaseRepository;
            _measurementQuerysRepository = measurementQuerysRepository;
            _classificationService = classificationService;
            _companySourceRepository = companySourceRepository;
            _accountingEntryService = accountingEntryService;
            _businessPartnerRepository = businessPartnerRepository;
            _itemRepository = itemRepository;
            _accountingDeterminationService = accountingDeterminationService;
            _contractMeasurementDiscountRepository = contractMeasurementDiscountRepository;

        }
        /// <summary>
        /// Tells the approval flow which document place this handler serves; the docId values
        /// passed to the other members are measurement ids.
        /// </summary>
        public ApprovalPlaceEnum Place => ApprovalPlaceEnum.Measurement;

        /// <summary>
        /// Throws when the measurement is missing or has CompanyId 0, so a caller never receives 0
        /// as a company id.
        /// </summary>
        public int GetCompanyId(int docId)
        {
            Measurement measurement = _measurementRepository.GetByKey(docId);

            if (measurement == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.MeasurementNotFound, docId.ToString()));
            }

            if (measurement.CompanyId == 0)
            {
                throw new Exception(MessageService.Message(MessageSystem.CompanyIdOfMeasurementNotFound, docId.ToString()));
            }

            return measurement.CompanyId;
        }

        /// <summary>
        /// The line id is used as the measurement key and the whole document total is returned. For
        /// example, a measurement with DocTotal 1500 reports 1500 as the quantity to approve.
        /// </summary>
        public decimal GetQuanity(int docLineId)
        {
            Measurement measurement = _measurementRepository.GetByKey(docLineId);

            if (measurement == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.MeasurementNotFound, docLineId.ToString()));
            }

            return measurement.DocTotal;
        }

        /// <summary>
        /// Returns the same DocTotal that GetQuanity returns, so for this place the amount to
        /// approve and the quantity to approve are always the same number.
        /// </summary>
        public decimal GetTotalForAprove(int docBaseId)
        {
            Measurement doc = _measurementRepository.GetByKey(docBaseId);

            if (doc == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.MeasurementNotFound, docBaseId.ToString()));
            }

            return doc.DocTotal;
        }

        /// <summary>
        /// The line id is ignored and the whole measurement is disapproved, so the rule that
        /// requires a reason and the pending-status check in SetDocToDisaproved both apply.
        /// </summary>
        public void SetLineToDisaprove(int docId, int doLineId, string userName, string message)
        {
            SetDocToDisaproved(docId, userName, message);
        }

        /// <summary>
        /// The line id is ignored and the whole measurement goes back for correction through
        /// SetDocToCorrection.
        /// </summary>
        public void SetLineToCorrection(int docId, int doLineId, string userName, string message)
        {
            SetDocToCorrection(docId, userName, message);
        }

        /// <summary>
        /// Approves the whole measurement but, unlike SetDocToApproved, runs no user validation.
        /// The ?? operator only replaces null comments, so an empty string is written to history as
        /// it is.
        /// </summary>
        public void SetLineToApproved(int docId, int odcLineId, decimal quantityApproved, string userName, string comments)
        {
            ApproveMeasurement(docId, userName, comments);
            AddHist(userName, comments ?? MessageService.Message(MessageSystem.ApprovedMeasurement), docId);
        }

        /// <summary>
        /// Resubmits a measurement. It is loaded without a null check, SetPending runs, and then
        /// DeduceIfPendingCorrection acts only if IsPendingCorrection still holds on the
        /// measurement as it stands after SetPending. The measurement is saved before the Update
        /// validations run, and history is written last.
        /// </summary>
        public void SetDocToInApproving(int docId, string userName)
        {
            Measurement msr = _measurementRepository.GetByKey(docId);
            msr.SetPending();
            DeduceIfPendingCorrection(msr);
            _measurementRepository.Update(msr);
            _userValidationService.ExecuteValidation(ValidationPlaceEnum.Measurement, msr.Id, TransactionType.Update);

            AddHist(userName, MessageService.Message(MessageSystem.MeasurementUpdatedToPending), docId);
        }

        /// <summary>
        /// The order matters: values are trimmed first, so the price-guarantee check and the
        /// deductions both see the corrected MeasurementValue. The additive is recorded next, and
        /// balances are then deducted again to reverse what Correction gave back. The caller saves
        /// the measurement.
        /// </summary>
        public void DeduceIfPendingCorrection(Measurement doc)
        {
            if (doc.IsPendingCorrection())
            {                
                CorrectMeasurementLines(doc);
                AddAdditiveFromPriceGuarantee(doc);
                DeduceValue(doc);
                doc.SetPending();
            }
        }

        /// <summary>
        /// Deducts line balances first, then discount balances. The contract's measurement total is
        /// recomputed last so that it follows both deductions.
        /// </summary>
        private void DeduceValue(Measurement doc)
        {
            DeuctedBalanceContractLine(doc);
            DeductBalanceDiscountContract(doc);

            _contractService.UpdateMeasurmentTotal(doc.ContractId.To<int>());
        }

        /// <summary>
        /// Builds one readjust additive with a line for every price-guarantee line whose measured
        /// value exceeds the contract line's QuantityBalance. It is saved once after the loop, and
        /// nothing is saved when no line qualifies. The sign of each line depends on msrStatus.
        /// </summary>
        public void AddAdditiveFromPriceGuarantee(Measurement doc, MeasurementStatusEnum msrStatus = MeasurementStatusEnum.PendingApproved)
        {
            // The multiplier that turns the excess into a negative amount when the additive is
            // built for the PendingCorrection status.
            int valueConsider = -1; // Valor para ser considerado na adição aditiva

            if (IsNecessaryReadjustToPriceGuarantee(doc))
            {
                ContractAdditive additive = new ContractAdditive();

                Contract contract = _contractService.GetByKey(doc.ContractId);


                foreach (MeasurementLine measurementLine in doc.Lines)
                {                    
                    if (IsNecessaryReadjustToPriceGuarantee(measurementLine))
                    {
                        ContractLine contractLine = _contractLineRepository.GetByKey(measurementLine.ContractLineId);

                        // Excess over the contract line balance. For example, MeasurementValue 12
                        // against QuantityBalance 10 gives quantity 2, and MeasurementTotal 1200
                        // against LineTotalBalance 1000 gives value 200. Under PendingCorrection
                        // these become -2 and -200.
                        decimal additiveQuantity = (measurementLine.MeasurementValue - contractLine.QuantityBalance);
                        decimal additiveValue = (measurementLine.MeasurementTotal - contractLine.LineTotalBalance);

                        // Only the PendingCorrection value flips the sign. The default
                        // PendingApproved and every other status keep the positive excess.
                        if(msrStatus.Equals(MeasurementStatusEnum.PendingCorrection)) 
                        {
                            additiveQuantity = additiveQuantity * valueConsider;
                            additiveValue = additiveValue * valueConsider;
                        }

                        // Each qualifying line adds one line to the same additive object. The
                        // header fields are written again on every call.
                        CreateAdditiveWithPriceGuarantee(additive, contract, contractLine, additiveQuantity, additiveValue);
                    }
                }
                // A single Add after the loop stores every qualifying line together in one
                // additive.
                _contractAdditiveRepository.Add(additive);
            }
        }

        /// <summary>
        /// Sets the additive header as a PriceGuarantee readjust filled from the contract (repeated
        /// for each line), then appends one service line that copies warehouse, billing and
        /// recurrence settings from the contract line and carries the excess amounts.
        /// </summary>
        private void CreateAdditiveWithPriceGuarantee(ContractAdditive additive, Contract contract, ContractLine contractLine,
                                                      decimal additiveQuantity, decimal additiveValue)
        {
            additive.TypeEnum = ContractAdditiveTypeEnum.Readjust;

            _contractService.FillByContract(additive, contract);
            additive.ContractAdditiveReadjustTypeEnum = ContractAdditiveReadjustTypeEnum.PriceGuarantee;

            ContractAdditiveLine contractAdditiveLine = new ContractAdditiveLine();            

            contractAdditiveLine.LineProcessTypeEnum = LineProcessTypeEnum.PriceGuarantee;
            contractAdditiveLine.WhsCode = contractLine.WhsCode;
            contractAdditiveLine.TypeEnum = ContractAdditiveTypeEnum.Service; 
            contractAdditiveLine.BillingTypeEnum = contractLine.BillingTypeEnum;
            contractAdditiveLine.RecurrenceTypeEnum = contractLine.RecurrenceTypeEnum;
            contractAdditiveLine.SourceEnum = LineSourceNum.Additive;
            _contractAdditiveService.FillByContractLine(contractAdditiveLine, contractLine);

            // The percent is derived from the new total (excess plus current balance) against the
            // current balance. With an excess of 200 on a balance of 1000, CalcPercentValue
            // receives 1200 and 1000.
            decimal additivePercent = _contractAdditiveService.CalcPercentValue(additiveValue + contractLine.LineTotalBalance, contractLine.LineTotalBalance);
            
            contractAdditiveLine.AdditivePercent = additivePercent;
            contractAdditiveLine.AdditiveQuantity = additiveQuantity;
            contractAdditiveLine.AdditivePriceUnit = contractLine.PriceUnit;
            contractAdditiveLine.AdditiveLineTotal = additiveValue;
            // The new balances on the additive line are set to the excess alone, not to the
            // contract line balance plus the excess.
            contractAdditiveLine.AdditiveNewQuantityBalance = additiveQuantity;
            contractAdditiveLine.AdditiveNewTotalBalance = additiveValue;

            AddUserFieldsInContractLine(contractLine, contractAdditiveLine);

            additive.Lines.Add(contractAdditiveLine);
        }       
        
        private void AddUserFieldsInContractLine(ContractLine contractLine, ContractAdditiveLine additiveLine)
        {
        }

        /// <summary>
        /// True when any line needs a readjust. Each check loads its contract line, so a true
        /// result means at least one repository read per line checked before it.
        /// </summary>
        public bool IsNecessaryReadjustToPriceGuarantee(Measurement doc)
        {
            return doc.Lines.Any(c => IsNecessaryReadjustToPriceGuarantee(c));
        }

        /// <summary>
        /// Only lines flagged as price guarantee qualify, and only when the measured value is
        /// strictly greater than the contract line's QuantityBalance. A value equal to the balance
        /// does not trigger an additive.
        /// </summary>
        public bool IsNecessaryReadjustToPriceGuarantee(MeasurementLine measurementLine)
        {
            if (!measurementLine.IsPriceGuarantee())
            {
                return false;
            }

            ContractLine contractLine = _contractLineRepository.GetByKey(measurementLine.ContractLineId);

            return measurementLine.MeasurementValue > contractLine.QuantityBalance;
        }

        /// <summary>
        /// Applies the tolerance rule to each line. It only changes the lines in memory; the
        /// caller's Update persists them.
        /// </summary>
        public void CorrectMeasurementLines(Measurement doc)
        {
            foreach (MeasurementLine line in doc.Lines)
            {
                CorrectMeasurementValue(line);
            }
        }

        /// <summary>
        /// Snaps the value down to the balance when the excess is within the configured tolerance.
        /// For example, with balance 100, value 100.004 and tolerance 0.01, the check 100 &lt;
        /// 100.004 and 100.01 &gt;= 100.004 passes, so the value becomes 100, ValueBeforeCorrection
        /// keeps 100.004 and Corrected is set. A larger excess is left unchanged.
        /// </summary>
        public void CorrectMeasurementValue(MeasurementLine line)
        {
            // Reads the settings again for each line. The comparison uses the line's
            // LineTotalBalance as the bound for MeasurementValue.
            if (line.LineTotalBalance < line.MeasurementValue && _settingRepository.GetSetting().ValueToConsiderLowOfDecimalBalance + line.LineTotalBalance >= line.MeasurementValue)
            {
                line.ValueBeforeCorrection = line.MeasurementValue;
                line.MeasurementValue = line.LineTotalBalance;
                line.Corrected = true;
            }
        }

        /// <summary>
        /// The reason rule is checked before the measurement is loaded, so a missing reason fails
        /// first. A null or an empty comment both count as missing when
        /// ContractForceDisapprovalReason is set.
        /// </summary>
        public void SetDocToDisaproved(int docBaseId, string userName, string comments)
        {
            if (_settingRepository.GetSetting().ContractForceDisapprovalReason.IsNullToBool() && string.IsNullOrEmpty(comments))
            {
                throw new Exception(MessageService.Message(MessageSystem.RequiredReproveReason));
            }
            
            Measurement doc = _measurementRepository.GetByKey(docBaseId);

            // Only a measurement that is pending approval can be disapproved, and it must exist,
            // because doc is used without a null check.
            if (doc.StatusEnum != MeasurementStatusEnum.PendingApproved)
            {
                throw new Exception(MessageService.Message(MessageSystem.CantReproveMeasurementNotPending));
            }

            // Disapprove changes contract balances, contract status and installments before the
            // measurement itself is saved. The contract's measurement total is recomputed only
            // after the Update.
            Disapprove(doc);
            doc.ApprovalByEnum = SourceApplicationEnum.ContractWeb;
            doc.StatusPurchaseOrderId = (int)MeasurementStatusInvoiceEnum.Disapproved;
            _measurementRepository.Update(doc);
            _contractService.UpdateMeasurmentTotal(doc.ContractId.To<int>());

            AddHist(userName, comments ?? MessageService.Message(MessageSystem.MeasurementUpdatedToReproved), docBaseId);
        }

        /// <summary>
        /// Sending back for correction needs no reason. It shares the pending-only rule and its
        /// message with disapproval. Unlike disapproval, it leaves StatusPurchaseOrderId and the
        /// contract measurement total as they are.
        /// </summary>
        public void SetDocToCorrection(int docBaseId, string userName, string comments)
        {            
            Measurement doc = _measurementRepository.GetByKey(docBaseId);

            if (doc.StatusEnum != MeasurementStatusEnum.PendingApproved)
            {
                throw new Exception(MessageService.Message(MessageSystem.CantReproveMeasurementNotPending));
            }

            Correction(doc);
            doc.ApprovalByEnum = SourceApplicationEnum.ContractWeb;
            _measurementRepository.Update(doc);

            AddHist(userName, comments ?? MessageService.Message(MessageSystem.MeasurementUpdatedToPending), docBaseId);
        }

        /// <summary>
        /// Sets the status in memory, returns balances, reactivates a closed contract and reopens
        /// installments. Saving the measurement is left to the caller.
        /// </summary>
        public void Disapprove(Measurement measurement)
        {
            measurement.StatusEnum = MeasurementStatusEnum.Disapproved;
            AppendBalanceContractLineAndDiscount(measurement);
            ActiveContractIfIsClosed(measurement);
            ReopenInstallments(measurement);
        }

        /// <summary>
        /// Runs the same steps as Disapprove but leaves the status at PendingCorrection, which lets
        /// a later SetDocToInApproving deduct the balances again through DeduceIfPendingCorrection.
        /// </summary>
        public void Correction(Measurement measurement)
        {
            measurement.StatusEnum = MeasurementStatusEnum.PendingCorrection;
            AppendBalanceContractLineAndDiscount(measurement);
            ActiveContractIfIsClosed(measurement);
            ReopenInstallments(measurement);
        }

        /// <summary>
        /// Gives every line and every discount back to the contract through ContractService.Append.
        /// Unlike DeductBalanceDiscountContract, discounts with ContractDiscountId 0 are not
        /// filtered out here.
        /// </summary>
        private void AppendBalanceContractLineAndDiscount(Measurement measurement)
        {
            foreach (MeasurementLine measurementLine in measurement.Lines)
            {
                _contractService.Append(measurementLine);
            }

            foreach (MeasurementDiscount measurementDiscount in measurement.Discounts)
            {
                _contractService.Append(measurementDiscount);
            }
        }

        /// <summary>
        /// A closed contract is set active again after its balances have been returned. Any other
        /// contract status is left as it is.
        /// </summary>
        private void ActiveContractIfIsClosed(Measurement measurement)
        {
            Contract contract = _contractService.GetByKey(measurement.ContractId);
            if (contract.IsClosed())
            {
                _contractService.UpdateStatusActive(contract);
            }
        }

        /// <summary>
        /// Only measured lines billed as Installment, Recurrence or MeasuredInstallment are
        /// touched. Their installment is detached from the document and the measurement (both ids
        /// set to 0), marked Open and saved, so it can be measured again.
        /// </summary>
        private void ReopenInstallments(Measurement measurement)
        {
            foreach (MeasurementLine measurementLine in measurement.Lines)
            {
                if (measurementLine.BillingTypeEnum == BillingTypeEnum.Installment || measurementLine.BillingTypeEnum == BillingTypeEnum.Recurrence || measurementLine.BillingTypeEnum == BillingTypeEnum.MeasuredInstallment)
                {
                    if (measurementLine.IsMeasured())
                    {
                        Installment installment = _installmentRepository.GetByKey(measurementLine.InstallmentId);
                        installment.DocEntry = 0;
                        installment.MeasurementId = 0;
                        installment.InstallmentStatusEnum = InstallmentStatusEnum.Open;
                        _installmentRepository.Update(installment);
                    }
                }
            }
        }

        /// <summary>
        /// Approves the whole measurement and then runs the Add user validations, which see the
        /// measurement already saved as Approved.
        /// </summary>
        public void SetDocToApproved(int docBaseId, string userName, string comments)
        {
            ApproveMeasurement(docBaseId, userName, comments);
            _userValidationService.ExecuteValidation(ValidationPlaceEnum.Measurement, docBaseId, TransactionType.Add);
            AddHist(userName, comments ?? MessageService.Message(MessageSystem.MeasurementUpdatedToApproved), docBaseId);
        }

        /// <summary>
        /// History rows are tagged with the Approval source. lineId defaults to 0, and every caller
        /// in this class uses that default, so entries refer to the whole measurement.
        /// </summary>
        private void AddHist(string userName, string message, int docBaseId, int lineId = 0)
        {
            MeasurementHist hist = new MeasurementHist();

            hist.Hist = message;
            hist.SourceEnum = HistSourceEnum.Approval;
            hist.MeasurementId = docBaseId;
            hist.LineId = lineId;

            _measurementHistService.Add(hist, userName);
        }

        /// <summary>
        /// Creates a purchase order only when a settings record exists (a missing one throws),
        /// GeneratePurchaseOrderWhenAprovingMsr is on and the contract is not a consumer contract.
        /// Otherwise it returns without changes.
        /// </summary>
        private void CreatePurchaseOrder(Measurement measurement, string comments)
        {
            Setting setting = _settingRepository.GetSetting();

            if(setting == null)
            {
                throw new Exception();
            }            

            if (!setting.GeneratePurchaseOrderWhenAprovingMsr)
            {
                return;
            }
            
            Contract contract = _contractService.GetByKey(measurement.ContractId);

            if(contract.IsConstumerContract())
            {
                return;
            }

            // ApproveMeasurement sets the status to Approved before calling here, so on that path
            // this condition holds once the earlier checks have passed.
            if (setting.GeneratePurchaseOrderWhenAprovingMsr && measurement.StatusId == MeasurementStatusEnum.Approved.To<int>())
            {                
                // The repository builds the order from the measurement and contract. Its DocEntry
                // and approval-template flag are then copied onto the measurement, which the
                // caller saves.
                ResultDocument document = _documentPurchaseRepository.Add(measurement, contract, comments);
                UpdateMeasurementPurchaseOrderId(measurement, document);

            }
        }

        /// <summary>
        /// Stores the order's DocEntry. The invoice status becomes Pending when the order falls
        /// under an approval template and Approved otherwise; for example, HasApprovalTemplate
        /// false gives Approved.
        /// </summary>
        public void UpdateMeasurementPurchaseOrderId(Measurement measurement, ResultDocument purchaseOrder)
        {
            measurement.PurchaseOrderId = purchaseOrder.DocEntry;
            measurement.StatusPurchaseOrderId = purchaseOrder.HasApprovalTemplate ? (int)MeasurementStatusInvoiceEnum.Pending : (int)MeasurementStatusInvoiceEnum.Approved;
        }

        /// <summary>
        /// The classification is resolved first, so a contract without a classification throws even
        /// before the status check. The steps then run in order: validate lines, check documents,
        /// mark Approved, create the purchase order, post the accounting entry and save once.
        /// Because of this order, the saved record carries the new order and transaction ids.
        /// </summary>
        private void ApproveMeasurement(int docId, string userName, string comments)
        {
            Measurement measurement = _measurementRepository.GetByKey(docId);
            // Loads a second copy of the measurement and the contract through
            // GetClassificationOfContract. Here only the classification is used.
            var classification = GetClassificationOfContract(measurement.Id, out var msr, out var contract);

            var account = string.Empty;

            if (classification != null)
            {
                account = classification.AccountMeasurement;
            }

            // The classification's measurement account fills Account only when the measurement has
            // none. An account that is already set is kept.
            if (string.IsNullOrEmpty(measurement.Account) && !string.IsNullOrEmpty(account))
            {
                measurement.Account = account;
            }

            if (!MeasurementStatusEnum.PendingApproved.Equals(measurement.StatusEnum))
            {
                throw new Exception(MessageService.Message(MessageSystem.MeasurementNotPending));
            }

            // Both calls throw to stop the approval before any status change or external document
            // is created.
            measurement.ValidIfHasLines();

            CheckIfNeedDocument(measurement);

            measurement.StatusEnum = MeasurementStatusEnum.Approved;
            measurement.ApprovalByEnum = SourceApplicationEnum.ContractWeb;

            CreatePurchaseOrder(measurement, comments);
            GenerateAccountingEntryIfNeed(measurement);

            _measurementRepository.Update(measurement);
        }

        /// <summary>
        /// Posts an entry only when the classification has AccountingMeasurement set and the
        /// freshly queried copy has no TransId yet. That makes a second approval attempt skip
        /// posting. When a posting succeeds, the account and TransId are written onto the
        /// measurement that the caller saves.
        /// </summary>
        private void GenerateAccountingEntryIfNeed(Measurement measurement)
        {
            var classificationOfContract = GetClassificationOfContract(measurement.Id, out var msr, out var contract);

            if (classificationOfContract == null || msr == null || contract == null)
            {
                return;
            }

            if (!classificationOfContract.AccountingMeasurement)
            {
                return;
            }

            // TransId is read from the query-repository copy, not from the measurement being
            // approved.
            if (msr.TransId > 0)
            {
                return;
            }


            // The entry is built from the queried copy msr. The rounded temporary totals therefore
            // live on that copy, not on the instance that is saved.
            var accountEntry = GetAccountEntry(contract, classificationOfContract, msr);
            var account = classificationOfContract.AccountMeasurement;
            var transId = _accountingEntryService.CreateAccountingEntry(accountEntry);

            // A non-positive transaction id leaves Account and TransId unchanged, and approval
            // continues without failing.
            if (transId <= 0)
            {
                return;
            }

            measurement.Account = account;
            measurement.TransId = transId;
        }
        /// <summary>
        /// Builds a journal entry from the rounded totals. It has one header line for the net
        /// measurement total, one line per measurement line on its determined account with the
        /// opposite nature, and, for participation-accounted contracts, a debit and a credit line
        /// for DiscTotal. Lines that share an account, nature, cost codes and project are then
        /// merged by summing their values.
        /// </summary>
        private IAccountingEntry GetAccountEntry(Contract contract, Classification classificationOfContract, Measurement measurement)
        {
            // The participation cost data is loaded for every contract but is used only in the
            // participation branches.
            var contractAcForParticipation = _contractMeasurementDiscountRepository.GetMeasurementDiscount(contract.Id);
            AccountingEntry accountingEntry = new AccountingEntry()
            {                
                DueDate = measurement.DueDate,
                RefDate = measurement.DateAdd,
                TaxDate = measurement.DateAdd,
            };
            
            // BusinessPlaceId is read with .Value on every line, so the company source must have
            // it set, or the nullable access throws.
            CompanySource companySource = _companySourceRepository.GetByKey(contract.CompanyId);

            // Sets the two-decimal temporary totals that the lines below post. Participation
            // contracts balance against DocTotal minus DiscTotal; other contracts balance against
            // the gross DocTotal.
            if (contract.IsAccountsForParticipation())
            {
                CorrectToAccount(measurement);
            }
            else
            {
                CorrectToAccountTeste(measurement);
            }

            IAccountingEntryLine firstAccountingEntryLine = new AccountingEntryLine();
            firstAccountingEntryLine.LineNum = accountingEntry.Lines.Count();
            firstAccountingEntryLine.BranchCode = companySource.BusinessPlaceId.Value;
            // Provider contracts debit the header and credit the item lines; customer contracts do
            // the opposite, so the entry balances once the rounding step has made the line values
            // add up to the header value.
            firstAccountingEntryLine.Nature = contract.ContractTypeEnum == ContractTypeEnum.Provider ? TypeNatureEnum.Debit : TypeNatureEnum.Credit;
            firstAccountingEntryLine.Value = measurement.TotalAfterDiscMsrTwoDecimalTemp;
            // Under participation, GetDebitAccount chooses the header account by contract type.
            // Otherwise the classification's measurement account is used.
            firstAccountingEntryLine.Account = contract.IsAccountsForParticipation() ? GetDebitAccount(contract, classificationOfContract) : classificationOfContract.AccountMeasurement;

            if (contract.IsAccountsForParticipation())
            {
                firstAccountingEntryLine.ProjectCode = contractAcForParticipation.ProjectId;
                firstAccountingEntryLine.CostingCode = contractAcForParticipation.OcrCode;
                firstAccountingEntryLine.CostingCode2 = contractAcForParticipation.OcrCode2;
                firstAccountingEntryLine.CostingCode3 = contractAcForParticipation.OcrCode3;
                firstAccountingEntryLine.CostingCode4 = contractAcForParticipation.OcrCode4;
                firstAccountingEntryLine.CostingCode5 = contractAcForParticipation.OcrCode5;
            }

            firstAccountingEntryLine.LineMemo = GetLineMemo(contract, measurement, classificationOfContract);
            
            accountingEntry.Lines.Add(firstAccountingEntryLine);

            // The second fixed line is the discount debit, valued at DiscTotal. It sits at index
            // 1, which the later Skip(2) depends on.
            if (contract.IsAccountsForParticipation())
            {
                IAccountingEntryLine accountingEntryLine = new AccountingEntryLine();
                accountingEntryLine.LineNum = accountingEntry.Lines.Count();
                accountingEntryLine.BranchCode = companySource.BusinessPlaceId.Value;
                accountingEntryLine.Account = classificationOfContract.DebitDiscountMeasurement;
                accountingEntryLine.Nature = TypeNatureEnum.Debit;
                accountingEntryLine.Value = contract.IsAccountsForParticipation() ? measurement.DiscTotal : measurement.TotalAfterDiscMsrTwoDecimalTemp;

                if (contract.IsAccountsForParticipation())
                {
                    
                    accountingEntryLine.ProjectCode = contractAcForParticipation.ProjectId;
                    accountingEntryLine.CostingCode = contractAcForParticipation.OcrCode;
                    accountingEntryLine.CostingCode2 = contractAcForParticipation.OcrCode2;
                    accountingEntryLine.CostingCode3 = contractAcForParticipation.OcrCode3;
                    accountingEntryLine.CostingCode4 = contractAcForParticipation.OcrCode4;
                    accountingEntryLine.CostingCode5 = contractAcForParticipation.OcrCode5;
                }


                accountingEntryLine.LineMemo = GetLineMemo(contract, measurement, classificationOfContract);
                
                accountingEntry.Lines.Add(accountingEntryLine);
            }





            // One line per measurement line, valued at its rounded prorated total, on the expense
            // or revenue account that the accounting determination finds for its item.
            foreach (var measurementLine in measurement.Lines)
            {
                IAccountingEntryLine accountingEntryLine = new AccountingEntryLine();
                accountingEntryLine.LineNum = accountingEntry.Lines.Count();
                accountingEntryLine.BranchCode = companySource.BusinessPlaceId.Value;
                accountingEntryLine.Account = GetAccountCodeForContractLine(contract, measurement, measurementLine, contract.ContractTypeEnum);
                accountingEntryLine.Nature = contract.ContractTypeEnum == ContractTypeEnum.Provider ? TypeNatureEnum.Credit : TypeNatureEnum.Debit;
                accountingEntryLine.Value = measurementLine.TotalAfterDiscProratedMsrTwoDecimalTemp;


                accountingEntryLine.LineMemo = GetLineMemo(contract, measurement, classificationOfContract);


                // The contract project is used only when PrjCode is null; an empty string is kept
                // as the project.
                accountingEntryLine.ProjectCode = measurementLine.PrjCode == null ? contract.ProjectId : measurementLine.PrjCode;
                accountingEntryLine.CostingCode = measurementLine.OcrCode;
                accountingEntryLine.CostingCode2 = measurementLine.OcrCode2;
                accountingEntryLine.CostingCode3 = measurementLine.OcrCode3;
                accountingEntryLine.CostingCode4 = measurementLine.OcrCode4;
                accountingEntryLine.CostingCode5 = measurementLine.OcrCode5;

                accountingEntry.Lines.Add(accountingEntryLine);
            }


            // The discount credit line is added after the item lines. Only lines from index 2 on
            // are merged, so the two fixed lines keep their own positions and values.
            if (contract.IsAccountsForParticipation())
            {
                var accountingEntryLine = new AccountingEntryLine();
                accountingEntryLine.BranchCode = companySource.BusinessPlaceId.Value;
                accountingEntryLine.Account = classificationOfContract.DiscountCreditMeasurement;
                accountingEntryLine.Nature = TypeNatureEnum.Credit;
                accountingEntryLine.Value = measurement.DiscTotal;
                accountingEntryLine.LineMemo = GetLineMemo(contract, measurement, classificationOfContract);
                accountingEntryLine.ProjectCode = contractAcForParticipation.ProjectId;
                accountingEntryLine.CostingCode = contractAcForParticipation.OcrCode;
                accountingEntryLine.CostingCode2 = contractAcForParticipation.OcrCode2;
                accountingEntryLine.CostingCode3 = contractAcForParticipation.OcrCode3;
                accountingEntryLine.CostingCode4 = contractAcForParticipation.OcrCode4;
                accountingEntryLine.CostingCode5 = contractAcForParticipation.OcrCode5;
                accountingEntry.Lines.Add(accountingEntryLine);

                // Groups item lines and the discount credit line by account, nature, cost codes
                // and project. For example, two item lines on the same account and codes worth 40
                // and 60 become one line of 100.
                var groupedIAccountingEntryLines = accountingEntry.Lines.Skip(2).GroupBy(x => new { x.Account, x.Nature, x.CostingCode, x.CostingCode2, x.CostingCode3, x.CostingCode4, x.CostingCode5, x.ProjectCode }).ToList();
                List<IAccountingEntryLine> listAccountingEntryLine = new List<IAccountingEntryLine>();
                // Copies the first two lines (header and discount debit) unchanged, keeping their
                // LineNum values 0 and 1.
                var count = 1;
                foreach (var item in accountingEntry.Lines)
                {
                    listAccountingEntryLine.Add(item);
                    if (count == 2)
                    {
                        break;
                    }
                    count++;
                }

                groupedIAccountingEntryLines.ForEach(grl =>
                {
                    var firstLineFromGroup = grl.FirstOrDefault() ?? new AccountingEntryLine();
                    // Merged lines are numbered from the current list size, so they follow as 2, 3
                    // and so on in first-seen group order. Branch, memo and codes come from the
                    // first line of each group.
                    var addedLine = new AccountingEntryLine()
                    { 
                        LineNum = listAccountingEntryLine.Count(),
                        BranchCode = firstLineFromGroup.BranchCode,
                        Account = firstLineFromGroup.Account,
                        Nature = grl.Key.Nature,
                        Value = grl.Sum(x => x.Value),
                        LineMemo = firstLineFromGroup.LineMemo,
                        ProjectCode = firstLineFromGroup.ProjectCode,
                        CostingCode = firstLineFromGroup.CostingCode,
                        CostingCode2 = firstLineFromGroup.CostingCode2,
                        CostingCode3 = firstLineFromGroup.CostingCode3,
                        CostingCode4 = firstLineFromGroup.CostingCode4,
                        CostingCode5 = firstLineFromGroup.CostingCode5
                    };
                    listAccountingEntryLine.Add(addedLine);
                });

                accountingEntry.Lines.Clear();
                accountingEntry.Lines = listAccountingEntryLine;

                return accountingEntry;
            }



            // Without participation, every line, the header included, is merged by the same key
            // and renumbered from 0. A header that shares its key with item lines would be summed
            // with them.
            var groupedIAccountingEntryLine = accountingEntry.Lines.GroupBy(x => new { x.Account, x.Nature, x.CostingCode, x.CostingCode2, x.CostingCode3, x.CostingCode4, x.CostingCode5, x.ProjectCode }).ToList();
            List<IAccountingEntryLine> listaccountingEntryLine = new List<IAccountingEntryLine>();

            groupedIAccountingEntryLine.ForEach(grl =>
            {
                var firstLineFromGroup = grl.FirstOrDefault() ?? new AccountingEntryLine();
                var addedLine = new AccountingEntryLine()
                {
                    LineNum = listaccountingEntryLine.Count(),
                    BranchCode = firstLineFromGroup.BranchCode,
                    Account = firstLineFromGroup.Account,
                    Nature = grl.Key.Nature,
                    Value = grl.Sum(x => x.Value),
                    LineMemo = firstLineFromGroup.LineMemo,
                    ProjectCode = firstLineFromGroup.ProjectCode,
                    CostingCode = firstLineFromGroup.CostingCode,
                    CostingCode2 = firstLineFromGroup.CostingCode2,
                    CostingCode3 = firstLineFromGroup.CostingCode3,
                    CostingCode4 = firstLineFromGroup.CostingCode4,
                    CostingCode5 = firstLineFromGroup.CostingCode5
                };
                listaccountingEntryLine.Add(addedLine);
            });

            accountingEntry.Lines.Clear();
            accountingEntry.Lines = listaccountingEntryLine;

            return accountingEntry;


        }

        /// <summary>
        /// Rounds each prorated line total to two decimals and adds the leftover to the first line
        /// so the lines sum to the rounded net total. For example, DocTotal 100 and DiscTotal 0
        /// with lines of 33.333, 33.333 and 33.334 round to 33.33 each; the sum is 99.99, so the
        /// first line becomes 33.34.
        /// </summary>
        private void CorrectToAccount(Measurement measurment)
        {
            // Null DocTotal or DiscTotal counts as zero. The net total is rounded once here and
            // then posted as the header value.
            decimal measurmentTotal = Math.Round(measurment.DocTotal.IsNullDecimalToZero() - measurment.DiscTotal.IsNullDecimalToZero(), 2);

            decimal totalLines = 0;

            foreach (var item in measurment.Lines)
            {
                var lineTotal = Math.Round(item.TotalAfterDiscProratedMsr.IsNullDecimalToZero(), 2);
                item.TotalAfterDiscProratedMsrTwoDecimalTemp = lineTotal;
                totalLines += lineTotal;
            }

            decimal valor = measurmentTotal - totalLines;
           
            // The leftover always lands on the first line, so the measurement needs at least one
            // line, or the null from FirstOrDefault throws.
            var firstMeasurmentLine = measurment.Lines.FirstOrDefault();
            firstMeasurmentLine.TotalAfterDiscProratedMsrTwoDecimalTemp += valor;
            measurment.TotalAfterDiscMsrTwoDecimalTemp = measurmentTotal;
        }

        /// <summary>
        /// Same rounding as CorrectToAccount without subtracting the discount. For example,
        /// DocTotal 50 with lines of 16.666, 16.667 and 16.667 rounds to 16.67 each, 50.01 in
        /// total, so the first line gets -0.01 and becomes 16.66.
        /// </summary>
        private void CorrectToAccountTeste(Measurement measurment)
        {
            decimal totalLines = 0;

            foreach (var item in measurment.Lines)
            {
                var lineTotal = Math.Round(item.TotalAfterDiscProratedMsr.IsNullDecimalToZero(), 2);
                item.TotalAfterDiscProratedMsrTwoDecimalTemp = lineTotal;
                totalLines += lineTotal;
            }

            // This variant balances against the gross DocTotal, without the discount, because no
            // discount lines are posted when the contract is not participation-accounted.
            decimal dif = measurment.DocTotal - totalLines;
            var firstMeasurmentLine = measurment.Lines.FirstOrDefault();
            firstMeasurmentLine.TotalAfterDiscProratedMsrTwoDecimalTemp += dif;
            measurment.TotalAfterDiscMsrTwoDecimalTemp = measurment.DocTotal.IsNullDecimalToZero();
        }

        /// <summary>
        /// Loads the measurement through the query repository, then its contract (a null ContractId
        /// looks up key 0), then the contract's classification. It returns all three and throws
        /// when the classification is null or has a negative Id.
        /// </summary>
        private Classification GetClassificationOfContract(int measurmentId, out Measurement measurment, out Contract contract)
        {
            measurment = _measurementQuerysRepository.GetMeasurementById(measurmentId);
            contract = _contractRepository.GetByKey(measurment.ContractId.IsNullIntToZero());
            Classification classification = _classificationService.GetById(contract.ClassificationId);

            if (classification == null || classification.Id < 0)
            {
                throw new Exception($"Não foi encontrada a classificação[{contract.ClassificationId}] do contrato [{contract.Id}]");
            }

            return classification;
        }

        /// <summary>
        /// Applies only to provider contracts. Approval is blocked when any document that must be
        /// attached has not been received, or when a document required for the last measurement is
        /// missing and this measurement is the last one.
        /// </summary>
        private void CheckIfNeedDocument(Measurement measurement, int contractId = 0)
        {
            Contract contract = _contractService.GetByKey(measurement.ContractId);

            if (IsRequiredDocuments(measurement) && _contractService.IsProviderContract(contract))
            {
                throw new Exception(MessageService.Message(MessageSystem.MeasurementWithNoDocument));
            }

            if (IsNeedAttachInTheLastMeasurement(measurement) && _contractService.IsProviderContract(contract))
            {
                throw new Exception(MessageService.Message(MessageSystem.MeasurementWithNoDocument));
            }
        }

        /// <summary>
        /// True when at least one linked document needs an attachment and has not been marked as
        /// received.
        /// </summary>
        private bool IsRequiredDocuments(Measurement measurement)
        {
            return measurement.Documents.Any(doc => doc.IsNeedAttach() && !doc.IsReceived());
        }

        /// <summary>
        /// A measurement counts as the last one when DocTotal equals the sum of its lines'
        /// LineTotalBalance. For example, DocTotal 300 with line balances of 100 and 200 counts,
        /// while DocTotal 250 does not.
        /// </summary>
        private bool IsNeedAttachInTheLastMeasurement(Measurement measurement)
        {
            if(measurement.Documents.Any(c => c.IsNeedAttachInTheLastMeasurement() && !c.IsReceived()))
            {
                return measurement.DocTotal == measurement.Lines.Sum(c => c.LineTotalBalance);
            }

            return false;
        }

        /// <summary>
        /// For each line the balance is checked (which may call CorrectQuantity) and then deducted,
        /// in that order. Closing the contract is considered only after every line has been
        /// deducted.
        /// </summary>
        private void DeuctedBalanceContractLine(Measurement doc)
        {
            foreach (MeasurementLine measurementLine in doc.Lines)
            {
                CheckifExistsEnoughBalance(measurementLine);
                Deducted(measurementLine);
            }
            UpdateStatusContractIfAmountFinalized(doc);
        }

        /// <summary>
        /// Discounts with ContractDiscountId 0 are skipped. Each remaining discount is checked and
        /// then deducted through the contract service.
        /// </summary>
        private void DeductBalanceDiscountContract(Measurement doc)
        {
            foreach (MeasurementDiscount msrDiscount in doc.Discounts.Where(c => c.ContractDiscountId != 0))
            {
                _contractService.CheckifExistsEnoughBalance(msrDiscount);
                _contractService.Deduct(msrDiscount);           
            }
        }

        /// <summary>
        /// Only provider contracts configured to close at zero balance are passed to
        /// CloseContractIfNotPending. That contract is loaded again and saved, whatever the service
        /// decided.
        /// </summary>
        private void UpdateStatusContractIfAmountFinalized(Measurement doc)
        {
            Contract contract = _contractService.GetByKey(doc.ContractId);

            if (contract.ContractTypeEnum == ContractTypeEnum.Provider)
            {
                if (contract.IsCloseWhenBalanceIsZero())
                {
                    var contContract = _contractService.GetByKey(doc.ContractId);
                    _contractService.CloseContractIfNotPending(contContract);
                    _contractService.Update(contContract); 
                }
            }
        }

        /// <summary>
        /// Lines that are not measured are skipped. Otherwise a new ledger row is tagged with the
        /// line's references and records the measured quantity and MeasurementTotal as an outflow.
        /// </summary>
        public void Deducted(MeasurementLine pMeasurementLine)
        {
            if (!pMeasurementLine.IsMeasured())
            {
                return;
            }

            ContractLineBalance balance = new ContractLineBalance();
            ContractLine contractLine = _contractLineRepository.GetByKey(pMeasurementLine.ContractLineId);
            SetBalanceReference(pMeasurementLine, balance);
            DeductedBalance(contractLine, balance, pMeasurementLine.GeMeasuredQuantity(), pMeasurementLine.MeasurementTotal);
        }

        /// <summary>
        /// Stamps the row with the contract line, the current time and the measurement id. The base
        /// type is Billing when the contract line is for billing and Measurement otherwise.
        /// </summary>
        public void SetBalanceReference(MeasurementLine pMeasurement, ContractLineBalance pBalance)
        {
            ContractLine line = _contractLineRepository.GetByKey(pMeasurement.ContractLineId);

            pBalance.ContractLineId = pMeasurement.ContractLineId;
            pBalance.DateAdd = DateTime.Now;
            if (line.IsToBilling())
                pBalance.BaseTypeEnum = BalanceLineTypeEnum.Billing;
            else
                pBalance.BaseTypeEnum = BalanceLineTypeEnum.Measurement;

            pBalance.BaseId = pMeasurement.MeasurementId;
        }

        /// <summary>
        /// Deductions are pure outflows. The In fields are zeroed so the running-balance formula
        /// subtracts only pQuantity and pAmount.
        /// </summary>
        public void DeductedBalance(ContractLine pContractLine, ContractLineBalance pBalance, decimal pQuantity, decimal pAmount)
        {
            pBalance.QuantityIn = 0;
            pBalance.QuantityOut = pQuantity;
            pBalance.AmountIn = 0;
            pBalance.AmountOut = pAmount;

            UpdateBalance(pContractLine, pBalance);
        }

        /// <summary>
        /// While the contract is pending approval the row's balance is just its inflow, which is 0
        /// for deductions. Otherwise it is the running balance. The row is saved before the
        /// contract line copies the new figures.
        /// </summary>
        public void UpdateBalance(ContractLine pContractLine, ContractLineBalance pBalance)
        {            
            if (_contractService.GetByKey(pContractLine.ContractId).ContractStatusEnum == ContractStatusEnum.PendingApproval)
            {
                pBalance.Quantity = pBalance.QuantityIn;
                pBalance.Amount = pBalance.AmountIn;
            }
            else
            {
                SetQuantityAndAmount(pBalance);
            }
            
            _contractLineBalanceRepository.Add(pBalance);
            UpdateContractLine(pContractLine, pBalance);
        }

        /// <summary>
        /// Mirrors the newest ledger balance onto the contract line. This is the QuantityBalance
        /// and LineTotalBalance that the price-guarantee check and the additive amounts read.
        /// </summary>
        public void UpdateContractLine(ContractLine pContractLine, ContractLineBalance pBalance)
        {
            pContractLine.QuantityBalance = pBalance.Quantity;
            pContractLine.LineTotalBalance = pBalance.Amount;

            _contractLineRepository.Update(pContractLine);
        }

        /// <summary>
        /// Running balance from the latest row. For example, a last Quantity of 10 and Amount of
        /// 1000 with an outflow of 3 and 300 gives 7 and 700.
        /// </summary>
        public void SetQuantityAndAmount(ContractLineBalance pBalance)
        {
            ContractLineBalance lastContractLineBalance = GetLastByContractLine(pBalance.ContractLineId);
            pBalance.Quantity = lastContractLineBalance.Quantity + pBalance.QuantityIn - pBalance.QuantityOut;
            pBalance.Amount = lastContractLineBalance.Amount + pBalance.AmountIn - pBalance.AmountOut;
        }

        /// <summary>
        /// Compares the latest ledger quantity with the measured quantity rounded to six decimals.
        /// When the balance is short it does not throw; it hands the shortfall to
        /// ContractService.CorrectQuantity.
        /// </summary>
        public void CheckifExistsEnoughBalance(MeasurementLine pMeasurementLine)
        {
            ContractLineBalance lastContractLineBalance = GetLastByContractLine(pMeasurementLine.ContractLineId);

            decimal pQuantity = pMeasurementLine.GeMeasuredQuantity();

            if (lastContractLineBalance.Quantity < System.Math.Round(pQuantity, 6))
            {
                _contractService.CorrectQuantity(lastContractLineBalance, pMeasurementLine, pQuantity);
            }
        }

        /// <summary>
        /// The row with the highest Id is treated as the current balance. A contract line with no
        /// rows yet gets an unsaved zero balance, so the first deduction starts from 0.
        /// </summary>
        public ContractLineBalance GetLastByContractLine(int pContractLineId)
        {
            var listBalance = _contractLineBalanceRepository.GetAllByContractLineId(pContractLineId).OrderBy(pC => pC.Id);

            if (listBalance.Any())
            {
                return listBalance.Last();
            }
            else
            {
                return new ContractLineBalance() { Amount = 0, Quantity = 0 };
            }
        }

        /// <summary>
        /// Returns an empty memo when the classification has no AccountingHistory template.
        /// Otherwise it fills the template with contract and measurement values under the keys
        /// listed here, so placeholders must use these exact key names.
        /// </summary>
        private string GetLineMemo(Contract contract, Measurement measurment, Classification classification)
        {
            if (string.IsNullOrEmpty(classification.AccountingHistory))
            {
                return string.Empty;
            }

            var frase = new Dictionary<string, object>
                       {
                           {"ContratoNumero", contract.Id},
                           {"ContratoAlternativo", contract.AlternateNumber},
                           {"MedidicaoNr", measurment.SequenceNumber},
                           {"VencimentoMedicao", measurment.DueDate},
                           {"ParceiroCodigo", contract.CardCode},
                           {"ParceiroNome", contract.CardName}
                       };

            var builder = new AllTemplateDeString();
            var ret = builder.GetTemplateOfString(frase, classification.AccountingHistory);
            return ret;
        }

        /// <summary>
        /// Looks up the account by due-date year and date, usage, business partner and its group,
        /// item and its group, and warehouse, within the company database. Provider contracts need
        /// an expense account and customer contracts a revenue account; a missing one throws, and
        /// any other contract type gets an empty string.
        /// </summary>
        private string GetAccountCodeForContractLine(Contract contract, Measurement measurment, MeasurementLine measurementLine, ContractTypeEnum provider)
        {
            CompanySource companySource = _companySourceRepository.GetByKey(contract.CompanyId);
            // The partner comes from the measurement's CardCode, while the contract's own partner
            // is only used for the line memo.
            BusinessPartner businessPartner = _businessPartnerRepository.GetByCardCode(measurment.CardCode);
            Item item = _itemRepository.GetByItemCode(measurementLine.ItemCode);


            AccountingDeterminationFilter filter = new AccountingDeterminationFilter()
            {
                Period = measurment.DueDate.Year,
                FromDate = measurment.DueDate,
                Usage = measurementLine.UsageId,
                CardCode = businessPartner.CardCode,
                CmpPrivate = businessPartner.CmpPrivate,
                ItemCode = item.ItemCode,
                WhsCode = measurementLine.WhsCode,
                BpGrpCod = businessPartner.GroupCode.ToString(),
                ItmsGrpCod = item.ItmsGrpCod.ToString()
            };


            AccountingDetermination accountingDetermination = _accountingDeterminationService.GetAccountingDetermination(filter, companySource.CompanyDb, provider);

            switch (provider)
            {
                case ContractTypeEnum.Provider:
                    if (string.IsNullOrEmpty(accountingDetermination.ExpenseAccount))
                    {
                        throw new Exception($"Não foi encontrada a conta de despesa na determinação do item [{measurementLine.ItemCode}], para contabilização da medição Nº [{measurment.SequenceNumber}]");
                    }
                    return accountingDetermination.ExpenseAccount;
                case ContractTypeEnum.Customer:
                    if (string.IsNullOrEmpty(accountingDetermination.RevenueAccount))
                    {
                        throw new Exception($"Não foi encontrada a conta de receita na determinação do item [{measurementLine.ItemCode}], para contabilização da medição Nº [{measurment.SequenceNumber}]");
                    }
                    return accountingDetermination.RevenueAccount;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Header account for participation contracts: providers use the discount debit account,
        /// and every other contract type uses the discount credit account.
        /// </summary>
        private string GetDebitAccount(Contract contract, Classification classification)
        {
            if (contract.ContractTypeEnum == ContractTypeEnum.Provider)
            {
                return classification.DebitDiscountMeasurement;
            }
            else
            {
                return classification.DiscountCreditMeasurement;
            }
        }
    }
}
