/*
 * Builds measurements of work done under a contract, saves them and takes the measured amounts off
 * the contract's balances. Add checks the incoming MeasurementAdd and fills a new Measurement in a
 * set order: header, documents, discounts, lines, per-code taxes and down payments. It then
 * recomputes totals through ProcessFields and RefreshTotal, runs the document and partner checks,
 * and inside one pair of transactions writes the header and children, closes and rebalances
 * installments, requests approval, may create a purchase order, runs user validations and deducts
 * balances through DeduceDoc. Other groups rebuild totals, add running ContractLineBalance rows,
 * create price-guarantee additives, handle correction requests and provisioning, and pass queries
 * through to the repository. The only state is the injected services and repositories; settings
 * are read again on each call that needs them.
 */
#region

using ContractOne.Business.Approvals.ApprovalFlowServices;
using ContractOne.DI.Contracts;
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Employees;
using ContractOne.Domain.BusinessOne.PurchaseInvoices;
using ContractOne.Domain.BusinessOne.WithholdingTaxs;
using ContractOne.Domain.Business_Approvals.ApprovalFlowServices;
using ContractOne.Domain.Business_Sbo.UserDataDefinitions;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractDiscounts;
using ContractOne.Domain.Contracts.ContractDocuments;
using ContractOne.Domain.Contracts.ContractDownPayments;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.ContractTaxs;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.Exceptions;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Security.Settings.Validations;
using ContractOne.Domain.Services.Classifications;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Domain.Services.Measurements;
using ContractOne.Domain.Services.PurchaseInvoices;
using ContractOne.Domain.Services.Settings.Validation;
using ContractOne.Domain.Services.Sbo.UserDataDefinitions;
using ContractOne.Common.Verifications;
using ContractOne.Infra.Archives;
using LinqToDB.Common;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using static ContractOne.Domain.Extensions.ConvertionsExtensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using IContractDownPaymentRepository = ContractOne.Domain.Contracts.ContractDownPayments.IContractDownPaymentRepository;
using IContractService = ContractOne.Domain.Services.Contracts.IContractService;
using IMeasurementService = ContractOne.Domain.Services.Measurements.IMeasurementService;
using InstallmentStatusEnum = ContractOne.Domain.Contracts.ContractLines.Installments.InstallmentStatusEnum;
using MeasurementStatusInvoiceEnum = ContractOne.Domain.Measurements.MeasurementStatusInvoiceEnum;

#endregion

namespace ContractOne.Business.Measuriments
{
    public class MeasurementService : IMeasurementService
    {
        #region Fields

        /// <summary>
        /// Header rows of measurements; Add, SetSequenceNumber, the purchase-order update and the
        /// many query pass-throughs all go through this repository.
        /// </summary>
        private readonly IMeasurementRepository _measurementRepository;
        private readonly IContractService _contractService;
        private readonly IContractLineRepository _contractLineRepository;
        private readonly IMeasurementTaxRepository _measurementTaxRepository;
        private readonly IMeasurementDownPaymentRepository _measurementDownPaymentRepository;
        private readonly ISettingRepository _settingRepository;
        private readonly IUserValidationService _userValidationService;
        private readonly IContractAdditiveRepository _contractAdditiveRepository;
        private readonly IContractAdditiveService _contractAdditiveService;
        private readonly IContractLineBalanceRepository _contractLineBalanceRepository;
        private readonly IInstallmentRepository _installmentRepository;
        private readonly IWithholdingTaxRepository _withholdingTaxRepository;
        private readonly IContractTaxRepository _contractTaxRepository;
        private readonly IContractDocumentRepository _contractDocumentRepository;
        private readonly IContractDocumentAttachRepository _contractDocumentAttachRepository;
        private readonly IContractDownPaymentRepository _contractDownPaymentRepository;
        private readonly IContractDiscountRepository _contractDiscountRepository;
        private readonly IMeasurementDocumentRepository _measurementDocumentRepository;
        private readonly IMeasurementDocumentAttachRepository _measurementDocumentAttachRepository;
        private readonly IArchiveRepository _archiveRepository;
        /// <summary>
        /// Line repository used for reading, updating and removing lines; new lines in Add and
        /// AddMeasurementByAllowBilling are inserted through _headerMeasurementLineRepository
        /// instead.
        /// </summary>
        private readonly IMeasurementLineRepository _measurementLineRepository;
        private readonly IMeasurementLineItemRepository _measurementLineItemRepository;
        private readonly IMeasurementLineTaxRepository _measurementLineTaxRepository;
        private readonly IMeasurementDiscountRepository _measurementDiscountRepository;
        private readonly IApprovalFlowMeasurementService _approvalFlowMeasurementService;
        /// <summary>
        /// Supplies the transaction scope that Add opens second, inside the unit of work; the catch
        /// block in Add rolls this scope back.
        /// </summary>
        private readonly IConnectionControl _connectionControl;
        // The headers (014's MeasurementRepository) and, with them, the lines are written in 014's unit of work.
        private readonly ContractOne.Domain.Integrity.ITransactionControl _transactionControl;
        /// <summary>
        /// Line repository used only by AddMeasurementLine, so inserted lines land in the same unit
        /// of work as the header written by _measurementRepository.
        /// </summary>
        private readonly ContractOne.Domain.Measurements.MeasurementLines.IMeasurementLineRepository _headerMeasurementLineRepository;
        private readonly IDocumentPurchaseRepository _documentPurchaseRepository;
        private readonly IHostingEnvironment _environment;
        private readonly IApprovalFlowMeasurementDocumentService _approvalFlowMeasurementDocumentService;
        private readonly IEmployeeService _employeeService;
        private readonly IClassificationService _classificationService;
        private readonly IPurchaseInvoiceService _purchaseInvoiceService;
        private readonly IUserFieldDService _userFieldDService;

        #endregion


        #region Constructor

        /// <summary>
        /// Keeps each injected dependency in its matching field with no null checks, so a missing
        /// registration only shows up when a method first uses that field.
        /// </summary>
        public MeasurementService(IMeasurementRepository measurementRepository,
            IContractService contractService,
            IContractLineRepository contractLineRepository,
            IMeasurementTaxRepository measurementTaxRepository,
            IMeasurementDownPaymentRepository measurementDownPaymentRepository,
            ISettingRepository settingRepository,
            IUserValidationService userValidationService,
            IContractAdditiveRepository contractAdditiveRepository,
            IContractAdditiveService contractAdditiveService,
            IContractLineBalanceRepository contractLineBalanceRepository,
            IInstallmentRepository installmentRepository,
            IWithholdingTaxRepository withholdingTaxRepository,
            IContractTaxRepository contractTaxRepository,
            IContractDocumentRepository contractDocumentRepository,
            IContractDocumentAttachRepository contractDocumentAttachRepository,
            IContractDownPaymentRepository contractDownPaymentRepository,
            IContractDiscountRepository contractDiscountRepository,
            IMeasurementDocumentRepository measurementDocumentRepository,
            IMeasurementDocumentAttachRepository measurementDocumentAttachRepository,
            IArchiveRepository archiveRepository,
            IMeasurementLineRepository measurementLineRepository,
            IMeasurementLineItemRepository measurementLineItemRepository,
            IMeasurementLineTaxRepository measurementLineTaxRepository,
            IMeasurementDiscountRepository measurementDiscountRepository,
            IApprovalFlowMeasurementService approvalFlowMeasurementService,
            IConnectionControl connectionControl,
            IDocumentPurchaseRepository documentPurchaseRepository,
            IHostingEnvironment environment,
            IApprovalFlowMeasurementDocumentService approvalFlowMeasurementDocumentService,
            IEmployeeService employeeService, IClassificationService classificationService,
            IPurchaseInvoiceService purchaseInvoiceService,
            IUserFieldDService userFieldDService,
            ContractOne.Domain.Integrity.ITransactionControl transactionControl,
            ContractOne.Domain.Measurements.MeasurementLines.IMeasurementLineRepository headerMeasurementLineRepository)
        {
            _measurementRepository = measurementRepository;
            _contractService = contractService;
            _contractLineRepository = contractLineRepository;
            _measurementTaxRepository = measurementTaxRepository;
            _measurementDownPaymentRepository = measurementDownPaymentRepository;
            _settingRepository = settingRepository;
            _userValidationService = userValidationService;
            _contractAdditiveRepository = contractAdditiveRepository;
            _contractAdditiveService = contractAdditiveService;
            _contractLineBalanceRepository = contractLineBalanceRepository;
            _installmentRepository = installmentRepository;
            _withholdingTaxRepository = withholdingTaxRepository;
            _contractTaxRepository = contractTaxRepository;
            _contractDocumentRepository = contractDocumentRepository;
            _contractDocumentAttachRepository = contractDocumentAttachRepository;
            _contractDownPaymentRepository = contractDownPaymentRepository;
            _contractDiscountRepository = contractDiscountRepository;
            _measurementDocumentRepository = measurementDocumentRepository;
            _measurementDocumentAttachRepository = measurementDocumentAttachRepository;
            _archiveRepository = archiveRepository;
            _measurementLineRepository = measurementLineRepository;
            _measurementLineItemRepository = measurementLineItemRepository;
            _measurementLineTaxRepository = measurementLineTaxRepository;
            _measurementDiscountRepository = measurementDiscountRepository;
            _approvalFlowMeasurementService = approvalFlowMeasurementService;
            _connectionControl = connectionControl;
            _documentPurchaseRepository = documentPurchaseRepository;
            _environment = environment;
            _approvalFlowMeasurementDocumentService = approvalFlowMeasurementDocumentService;
            _employeeService = employeeService;
            _classificationService = classificationService;
            _purchaseInvoiceService = purchaseInvoiceService;
            _userFieldDService = userFieldDService;
            _transactionControl = transactionControl;
            _headerMeasurementLineRepository = headerMeasurementLineRepository;
        }

        #endregion

        #region Add methods

        /// <summary>
        /// Order matters: ProcessMeasurementLine fills each line and its guarantee and line totals
        /// from the contract, the discounts are then completed from their contract discounts, and
        /// only then can RefreshTotal sum lines and discounts into the header totals.
        /// </summary>
        private void ProcessFields(Measurement measurement, Contract contract)
        {
            ProcessMeasurementLine(measurement, contract);
            ProcessMeasurementDiscounts(measurement);
            RefreshTotal(measurement);
        }

        /// <summary>
        /// Copies the header from the input and the contract; where both supply a value, the
        /// contract usually wins unless a setting or the contract's AllowChangePartner flag says
        /// otherwise.
        /// </summary>
        private void FillAddingMeasurement(Measurement measurement, MeasurementAdd measurementAdd,
            Contract contract)
        {
            // Validates the whole input before any field is copied, so a rejected request leaves
            // the new Measurement untouched.
            measurementAdd.Validate();

            var setting = _settingRepository.GetSetting();

            // Id 0 marks a header not yet saved; Add later replaces it before the lines are
            // processed.
            measurement.Id = 0;
            // CreateDate is the server clock when the object is built, while DateAdd below is the
            // measurement date the user typed.
            measurement.CreateDate = DateTime.Now;
            measurement.DateAdd = measurementAdd.CreateDate.GetValueOrDefault();
            measurement.DueDate = measurementAdd.DueDate.GetValueOrDefault();
            // Every new measurement starts as pending approval; Add only asks for a purchase order
            // when the status later reads Approved.
            measurement.StatusEnum = MeasurementStatusEnum.PendingApproved;
            measurement.UserName = measurementAdd.UserName;
            measurement.Comments = measurementAdd.Comments;
            measurement.Currency = contract.Currency;
            measurement.TypeDocumentId = (int)ObjectTypeDocumentEnum.Measurement;
            measurement.ContractId = measurementAdd.ContractId.GetValueOrDefault();
            measurement.ContractTypeId = contract.ContractTypeId;
            measurement.ReferenceDateInitial = measurementAdd.ReferenceDateInitial;
            measurement.ReferenceDateFinal = measurementAdd.ReferenceDateFinal;
            measurement.DiscTotal = measurementAdd.DiscTotal.GetValueOrDefault();
            measurement.DocTotal = measurementAdd.DocTotal.GetValueOrDefault();
            measurement.ValueProvision = measurementAdd.ValueProvision.GetValueOrDefault();
            measurement.DiscTotalNotDeduced = measurementAdd.DiscTotalNotDeduced.GetValueOrDefault();
            measurement.DownPaymentTotal = measurementAdd.DownPaymentTotal.GetValueOrDefault();
            measurement.PayTotal = measurementAdd.PayTotal.GetValueOrDefault();
            // A plain ratio, not multiplied by 100; when there are discounts, RefreshDiscPrcnt,
            // reached from RefreshTotal, later replaces it with a percentage.
            measurement.DiscPrcnt = measurement.DiscTotal / measurement.DocTotal;
            measurement.GuaranteeTotal = measurementAdd.GuaranteeTotal.GetValueOrDefault();
            measurement.TX_CodCei = measurementAdd.TX_CodCei;
            measurement.CompanyId = measurementAdd.CompanyId.GetValueOrDefault();
            measurement.SourceId = 0;
            measurement.StatusInvoiceId = (int)MeasurementStatusInvoiceEnum.Pending;
            measurement.ContractTypeId = contract.ContractTypeId;
            measurement.PaymentMethod = contract.PaymentMethod;

            // EmpId is filled only when an employee is found for the user and that employee has a
            // nonzero empID; otherwise it keeps its default.
            var employee = _employeeService.GetByUserId(measurementAdd.UserId);

            if (!employee.IsNull() &&
                !employee.empID.IsZeroOrNull())
            {
                measurement.EmpId = employee.empID;
            }

            // The payment group is the contract's unless the input gives one and the
            // UseGroupNumFromMeasurement setting is on. For example, input 5 with the setting off
            // still gives the contract's group.
            if (measurementAdd.GroupNum.IsNull())
            {
                measurement.GroupNum = contract.GroupNum;
            }
            else
            {
                if (setting.UseGroupNumFromMeasurement)
                {
                    measurement.GroupNum = measurementAdd.GroupNum.GetValueOrDefault();
                }
                else
                {
                    measurement.GroupNum = contract.GroupNum;
                }
            }

            if (contract.PaymentMethod != null)
            {
                measurement.PaymentMethod = contract.PaymentMethod;
            }

            // Replaces the CompanyId copied from the input above, so the contract's company is the
            // one saved.
            measurement.CompanyId = contract.CompanyId;

            // Only contracts that allow a different partner take the card code and name from the
            // input, and both are checked first; otherwise the contract's partner is always used.
            if (contract.AllowChangePartner)
            {
                measurementAdd.IsValidCardCode();
                measurementAdd.IsValidCardName();
                measurement.CardCode = measurementAdd.CardCode;
                measurement.CardName = measurementAdd.CardName;
            }
            else
            {
                measurement.CardCode = contract.CardCode;
                measurement.CardName = contract.CardName;
            }

            measurement.SourceId = 0;
            measurement.StatusInvoiceId = 0;
            measurement.PurchaseOrderId = 0;
            measurement.StatusPurchaseOrderId = 0;
            measurement.CreatedByEnum = SourceApplicationEnum.ContractWeb;
            measurement.ApprovalByEnum = SourceApplicationEnum.None;
            // Must run after ContractId is set, because the next number is computed per contract.
            SetSequenceNumber(measurement);
        }

        /// <summary>
        /// Maps the input documents and their attachments onto new MeasurementDocument objects
        /// stamped with the current time; with no input documents, measurement.Documents is left as
        /// it was.
        /// </summary>
        private void FillAddingMeasurementDocuments(Measurement measurement, MeasurementAdd measurementAdd)
        {
            if (measurementAdd.Documents.IsNullOrEmpty())
            {
                return;
            }

            measurement.Documents = measurementAdd.Documents.Select(document => new MeasurementDocument
            {
                ContractDocumentId = document.ContractDocumentId,
                TypeDocumentId = document.TypeDocumentId,
                Comments = document.Comments,
                NeedAttachInTheLastMeasurement = document.NeedAttachInTheLastMeasurement,
                SaveAttachmentInNfe = document.SaveAttachmentInNfe,
                PaymentBlock = document.PaymentBlock,
                Description = document.Description,
                NeedAttach = document.NeedAttach,
                Received = document.Received,
                DateAdd = DateTime.Now,
                Attachments = document.Attachments.Select(attachment => new MeasurementDocumentAttach
                {
                    FileName = attachment.FileName,
                    ExtensionFile = attachment.ExtensionFile,
                    ApprovalStatusEnum = attachment.ApprovalStatusEnum,
                    Archive = attachment.Archive
                }).ToList()
            }).ToList();
        }

        /// <summary>
        /// Copies the input discounts; with none, measurement.Discounts is left as it was. Each
        /// copy then has GetDiscValue called on it, and ProcessMeasurementDiscounts calls it again
        /// after reloading contract values.
        /// </summary>
        private void FillAddingMeasurementDiscount(Measurement measurement, MeasurementAdd measurementAdd)
        {
            if (measurementAdd.Discounts.IsNullOrEmpty())
            {
                return;
            }

            measurement.Discounts = measurementAdd.Discounts.Select(discount => new MeasurementDiscount
            {
                ContractDiscountId = discount.ContractDiscountId,
                DiscountGroupId = discount.DiscountGroupId,
                Description = discount.Description,
                TypeId = discount.TypeId,
                InstallmentId = discount.InstallmentId,
                DueDate = discount.DueDate,
                DiscValue = discount.DiscValue,
                DocTotal = discount.DocTotal,
                DiscTotal = discount.DocTotal,
                NotDeduce = discount.NotDeduce,
                DiscBalance = discount.DiscBalance,
                Manual = discount.Manual,
                TypeEnum = discount.TypeEnum
            }).ToList();

            foreach (var discount in measurement.Discounts)
            {
                discount.GetDiscValue();
            }
        }

        /// <summary>
        /// Builds one header tax per withholding code from the taxes already attached to the lines,
        /// so it has to run after FillAddingMeasurementLines.
        /// </summary>
        private void FillAddingMeasurementTax(Measurement measurement)
        {
            var lineTaxes =
                measurement.Lines.SelectMany(line => line.Taxes).ToList();

            if (lineTaxes.IsNullOrEmpty())
            {
                return;
            }

            // Example: two lines each carrying code X with TaxBase 100 and 50 and TaxSum 10 and 5
            // give one header tax X with TaxBase 150 and TaxSum 15; rate, name and category come
            // from the first tax in the group.
            var taxesGrouped = lineTaxes.GroupBy(tax => tax.WtCode).ToList();

            foreach (var taxGrouped in taxesGrouped)
            {
                var tax = taxGrouped.First();

                var newTax = new MeasurementTax
                {
                    ContractTaxId = tax.ContractTaxId,
                    WtCode = tax.WtCode,
                    WtName = tax.WtName,
                    Rate = tax.Rate,
                    EffecDate = tax.EffecDate,
                    PrctBsAmnt = tax.PrctBsAmnt,
                    TaxBase = taxGrouped.Sum(t => t.TaxBase),
                    TaxSum = taxGrouped.Sum(t => t.TaxSum),
                    Category = tax.Category
                };

                measurement.Taxes.Add(newTax);
            }
        }

        /// <summary>
        /// Creates a measurement from the request and returns its new id. Every check that needs no
        /// database write runs before the transactions open, so a rejected request writes nothing.
        /// Everything after that is written inside the transactions and undone together if any step
        /// throws.
        /// </summary>
        public int Add(MeasurementAdd measurementAdd)
        {
            measurementAdd.IsValidContract();
            measurementAdd.IsValidDateAdd();

            // The down payments are listed by DocEntry; a null MeasurementDownPayments list makes
            // Select throw here, before anything else is read.
            List<int> downPaymentList = measurementAdd.MeasurementDownPayments.Select(d => d.DocEntry).ToList();

            // Sequence 0 asks for each down payment's balance before any measurement exists; a
            // document with zero or negative balance stops the add at once.
            ExisistBalanceInTheAdvance(measurementAdd, 0, downPaymentList);
            // Value throws InvalidOperationException if ContractId is empty.
            var contract = _contractService.GetByContractId(measurementAdd.ContractId.Value);
            var measurement = new Measurement();

            // Collects lines that come from a list of items and are billed by contract, so their
            // installments can be closed once per contract line after the main loop.
            var measurementLines = new List<MeasurementLine>();

            // Order of the fill steps: the header first (it sets the sequence number), lines
            // before taxes because FillAddingMeasurementTax reads measurement.Lines, and down
            // payments last.
            FillAddingMeasurement(measurement, measurementAdd, contract);
            FillAddingMeasurementDocuments(measurement, measurementAdd);
            FillAddingMeasurementDiscount(measurement, measurementAdd);
            FillAddingMeasurementLines(measurement, measurementAdd, contract);
            FillAddingMeasurementTax(measurement);
            FillAddingMeasurementDownPayment(measurement, measurementAdd);

            // Partner and conclusion-date checks use the filled header, so they must follow
            // FillAddingMeasurement.
            CheckIfIsAllowChangePartner(measurement, contract);
            CheckContractAddConclusionDate(contract, measurement);

            // A stand-in id until the save gives the measurement its own; runs before ProcessFields,
            // which copies measurement.Id into every line.
            measurement.Id = 1;

            // CalcDiscProratedMsrInLine runs after ProcessFields, so it sees the totals and
            // apportioned discounts that RefreshTotal has just written.
            ProcessFields(measurement, contract);
            measurement.CalcDiscProratedMsrInLine();

            // These checks need the final lines, documents and totals, and they run before any
            // write so a failure costs no rollback.
            ValidLinesContractLineId(measurement, contract);
            ValidLinesMeasurementDownPayment(measurement, contract);
            CheckIfNeedDocument(measurement, contract);
            CheckDocuments(contract, measurement);

            // The measurement and all of its children, installments, purchase order, validations
            // and balance deductions commit together or not at all: the header and lines in 014's
            // unit of work, the other children in the connection control's; given the connection
            // control (the web API), the unit of work writes on its connection and transaction.
            using (var unitOfWork = _transactionControl.StartTrans())
            using (var scope = _connectionControl.StartTrans())
            {
                try
                {
                    // The repository gives the header its database id here; every child below is
                    // linked through measurement.Id, so nothing may be written before this call.
                    _measurementRepository.Add(measurement);

                    // A line whose MeasurementTotal is exactly zero aborts the whole add; the
                    // header just written is undone by the rollback path.
                    if (measurement.Lines.Any(line => 0m.Equals(line.MeasurementTotal)))
                    {
                        throw new Exception(MessageService.Message(MessageSystem.MakeMeasurementAfterConcludedContract));
                    }

                    // Each line is saved (validation, installment check, insert, then its items
                    // and taxes) before its installment is handled, so the line has an id by then.
                    foreach (var line in measurement.Lines)
                    {
                        line.MeasurementId = measurement.Id;
                        AddMeasurementLine(line);

                        var contractLine = contract.Lines.Where(c =>
                            c.Id == line.ContractLineId).FirstOrDefault();

                        // Lines not billed by contract have no installment to close and go
                        // straight to the next line.
                        if (contractLine.IsBillingByContract() == false)
                            continue;

                        // The installment is linked to this measurement even when it stays open,
                        // because _installmentRepository.Update below saves it in both branches.
                        Installment currentInstallment = _installmentRepository.GetByKey(line.InstallmentId);
                        currentInstallment.MeasurementId = measurement.Id;

                        // A closed installment cannot be measured again; the message names the
                        // installment id.
                        if (currentInstallment.InstallmentStatusId == (int) InstallmentStatusEnum.Closed)
                        {
                            throw new Exception(
                                $"Não é possível vincular a parcela {currentInstallment.Id}, ela não está aberta!");
                        }

                        // An ordinary line closes its installment at once and spreads the
                        // difference to the other open installments; lines from a list of items
                        // wait and are handled together per contract line below.
                        if (!line.IsListItemOrigin)
                        {
                            currentInstallment.InstallmentStatusId = (int) InstallmentStatusEnum.Closed;
                            RefreshAllDocTotalInstallments(line.ContractLineId, new List<MeasurementLine>(),
                                currentInstallment, line);
                        }
                        else
                        {
                            measurementLines.Add(line);
                        }

                        _installmentRepository.Update(currentInstallment);
                    }

                    // Groups the list-item lines by contract line; the first line's installment is
                    // closed and given the sum of the group's values. Example: two lines of one
                    // contract line measuring 30 and 20 set that installment to 50.
                    if (measurementLines.Count > 0)
                    {
                        var groupLines = measurementLines.GroupBy(line => line.ContractLineId);

                        foreach (var linesGroup in groupLines)
                        {
                            var item = linesGroup.First();
                            var installmentId = item.InstallmentId;

                            var installment = _installmentRepository.GetByKey(installmentId);

                            installment.InstallmentStatusId = (int) InstallmentStatusEnum.Closed;
                            _installmentRepository.Update(installment);

                            var lines = linesGroup.ToList();

                            RefreshAllDocTotalInstallments(linesGroup.Key, lines, installment, null);
                        }
                    }

                    // Documents, discounts, taxes and down payments are inserted only after the
                    // header has an id; each Add helper validates its item before inserting it.
                    foreach (var document in measurement.Documents)
                    {
                        document.MeasurementId = measurement.Id;
                        AddMeasurementDocument(document);
                    }

                    foreach (var discount in measurement.Discounts)
                    {
                        discount.MeasurementId = measurement.Id;
                        AddMeasurementDiscount(discount);
                    }

                    foreach (var tax in measurement.Taxes)
                    {
                        tax.MeasurementId = measurement.Id;
                        AddMeasurementTax(tax);
                    }

                    foreach (var md in measurement.MsrDownPayments)
                    {
                        md.MeasurId = measurement.Id;
                        // Down payments also carry the measurement's sequence number, the same
                        // value ExisistBalanceInTheAdvance was given as zero before the
                        // measurement existed.
                        md.SequenceNumberMeasur = measurement.SequenceNumber;
                        AddMeasurementDownPayment(md);
                    }

                    measurement.MsrDownPayments = measurementAdd.MeasurementDownPayments;

                    // Approval requests go out only after all children are written, so the
                    // attachment approvals can use the attachment ids assigned during
                    // AddMeasurementDocument.
                    ApproveMeasurement(measurement);
                    ApproveMeasurementDocumentAttachment(measurement);

                    // The status is read from the in-memory object, which FillAddingMeasurement
                    // set to PendingApproved; the purchase order is built only when that object
                    // reads Approved and the setting is on.
                    if (_settingRepository.GetSetting().GeneratePurchaseOrderWhenAprovingMsr == true &&
                        measurement.StatusId == MeasurementStatusEnum.Approved.To<int>())
                    {
                        ResultDocument purchaseOrder =
                            _documentPurchaseRepository.Add(measurement, contract, string.Empty);
                        // Reloads the header by id and saves the purchase order's DocEntry on it.
                        UpdateMeasurementPurchaseOrderId(measurement.Id, purchaseOrder);
                    }

                    // Runs inside both transactions after every write; if it throws, the catch
                    // below rolls the whole measurement back.
                    _userValidationService.ExecuteValidation(ValidationPlaceEnum.Measurement,
                        measurement.Id, TransactionType.Add);

                    // Balance deduction comes last so it works from the saved line ids used as
                    // BaseLineId in each balance row.
                    DeduceDoc(measurement);

                    // The inner scope completes before the unit of work; if anything above throws,
                    // neither Complete is reached.
                    scope.Complete();
                    unitOfWork.Complete();
                }
                catch (Exception)
                {
                    // Undoes every write in this scope and the installment updates, then rethrows
                    // the original exception; the unit of work, left without Complete, undoes the
                    // header and lines where they are not in this scope's transaction.
                    scope.RollBack();
                    throw;
                }
            }

            // The id assigned by the repository during the save, not the value set before
            // ProcessFields.
            return measurement.Id;
        }

        /// <summary>
        /// Throws on the first down payment whose available balance for the given sequence is zero
        /// or less; an empty list passes with no lookup.
        /// </summary>
        private void ExisistBalanceInTheAdvance(MeasurementAdd measurement, int measurementSequence,
            List<int> downPaymentList)
        {
            foreach (var downPaymentID in downPaymentList)
            {
                var totalDisponivel = _contractDownPaymentRepository.GetBalance(measurementSequence, downPaymentID);

                if (totalDisponivel <= 0)
                {
                    throw new Exception(
                        MessageService.Message(MessageSystem
                            .TheDownPaymentEntryDocumentDoesNotHaveAvailableBalance));
                }
            }
        }

        private void ValidLinesMeasurementDownPayment(Measurement measurement, Contract contract)
        {
            if (measurement.MsrDownPayments.IsNull())
            {
                return;
            }

            measurement.MsrDownPayments.Any(measurementDownPayment =>
                measurementDownPayment.PaidSum > measurementDownPayment.Balance);
        }

        private void AddMeasurementDownPayment(MeasurementDownPayment measurementDownPayment)
        {
            _measurementDownPaymentRepository.Add(measurementDownPayment);
        }

        /// <summary>
        /// Assigns the request's own list, not a copy, so the MeasurId and SequenceNumberMeasur set
        /// later in Add also change the objects held by the MeasurementAdd.
        /// </summary>
        private void FillAddingMeasurementDownPayment(Measurement measurement,
            MeasurementAdd measurementAdd)
        {
            measurement.MsrDownPayments = measurementAdd.MeasurementDownPayments;
        }

        /// <summary>
        /// Sets one installment's DocTotal to the measured value and spreads the difference over
        /// the contract line's open installments, so their total keeps the old sum. The new value
        /// is the sum of listItems when that list is not empty, otherwise the value of
        /// measurementLine. Example: old 100 and new 80 give a difference of 20, added across the
        /// open installments.
        /// </summary>
        public void RefreshAllDocTotalInstallments(int contractLineId, List<MeasurementLine> listItems,
            Installment currentInstallment, MeasurementLine measurementLine)
        {
            var contractLine = _contractLineRepository.GetByKey(contractLineId);
            var contract = _contractService.GetByKey(contractLine.ContractId);

            // Open installments are read from the repository at this point in the transaction; the
            // in-memory status change on the current installment is not part of this query.
            var installments = _installmentRepository.GetAllInstallmentsByContractLineId(contractLineId)
                .Where(installment => installment.InstallmentStatusId == (int) InstallmentStatusEnum.Open)
                .ToList();

            var newValue = listItems.Count > 0
                ? listItems.Sum(item => item.MeasurementValue)
                : measurementLine.MeasurementValue;

            var oldInstallmentValue = currentInstallment.DocTotal;

            currentInstallment.DocTotal = newValue;

            // Checks run in order: the value must be positive, then the contract and line must
            // allow changes, then the open installments must be able to absorb the value. Any
            // failure throws before the current installment is saved.
            ValidateNewValueInsertedInTheInstallment(currentInstallment.DocTotal);

            ValidateContractAndContractLine(contract, contractLine);

            ValidateInstallments(installments, newValue);

            _installmentRepository.Update(currentInstallment);

            // A positive difference means the current installment went down, so the other open
            // installments go up by the same total.
            var diffOfValue = oldInstallmentValue - newValue;

            RefreshDocTotalOfInstallments(installments, diffOfValue);
        }

        /// <summary>
        /// Spreads diffOfValue over the installments in proportion to their DocTotal, rounding each
        /// share to cents and giving any leftover cent to the last one. Example: 10 over three
        /// installments of 100 gives 3.33 each (9.99); the last gets 0.01 more, ending at 103.33,
        /// 103.33 and 103.34.
        /// </summary>
        private void RefreshDocTotalOfInstallments(List<Installment> installments, decimal diffOfValue)
        {
            var remainder = 0m;
            var multiplyValue = diffOfValue;
            // ValidateInstallments has already thrown for an empty list, so in the path through
            // RefreshAllDocTotalInstallments there is at least one installment here.
            var totalValueInstallments = installments.Sum(c => c.DocTotal);
            var newTotalValueInstallments = totalValueInstallments + multiplyValue;

            foreach (Installment installment in installments)
            {
                var participationDiffInInstallment = installment.DocTotal / totalValueInstallments;
                // Math.Round without a mode uses banker's rounding, so a share of exactly x.xx5
                // goes to the even cent.
                var adjustmentValue = Math.Round(multiplyValue * participationDiffInInstallment, 2);
                remainder += adjustmentValue;
                installment.DocTotal = installment.DocTotal + adjustmentValue;
                // MinimumValue moves by the same amount as DocTotal, so the gap between them stays
                // the same.
                installment.MinimumValue = installment.MinimumValue + adjustmentValue;
            }

            // remainder holds the sum of the rounded shares; the gap between it and the full
            // difference is pushed onto the last installment.
            if (remainder != multiplyValue)
            {
                var diffConversion = remainder - multiplyValue;
                Installment lastInstallmentToPay = installments.LastOrDefault();
                lastInstallmentToPay.DocTotal = lastInstallmentToPay.DocTotal - diffConversion;
                lastInstallmentToPay.MinimumValue = lastInstallmentToPay.MinimumValue - diffConversion;
            }

            var newTotalValueInstallmentsAfterAdjustments = installments.Sum(c => c.DocTotal);

            // Checks that the installments together grew by exactly diffOfValue; if not, it throws
            // before any installment is saved.
            if (newTotalValueInstallments != newTotalValueInstallmentsAfterAdjustments)
            {
                throw new Exception("Erro ao ajustar total das parcelas");
            }

            installments.ForEach(installment => _installmentRepository.Update(installment));
        }

        /// <summary>
        /// Rejects zero and negative installment values with separate messages; any positive value
        /// passes.
        /// </summary>
        public void ValidateNewValueInsertedInTheInstallment(decimal docTotal)
        {
            if (docTotal == 0)
                throw new Exception("O valor da parcela não pode ser zero.");

            if (docTotal < 0)
                throw new Exception("O valor da parcela não pode ser negativo");
        }

        /// <summary>
        /// The contract passes if it is either active or approved; the line must have no total or
        /// conclusion cancellation and must still have a positive LineTotalBalance.
        /// </summary>
        public void ValidateContractAndContractLine(Contract contract, ContractLine contractLine)
        {
            if (contract.IsActived() == false && contract.IsApproved() == false)
                throw new Exception("Contrato não está ativo ou aprovado");


            if (contractLine.IsDisagreementTotalOrConclusion())
                throw new Exception("Linha possui distrato total ou de conclusão");

            if (contractLine.LineTotalBalance <= 0)
                throw new Exception("Linha não possui saldo");
        }

        /// <summary>
        /// Throws when no open installments remain, when the only open installment is billed as a
        /// measured installment, or when the new value is larger than the sum of the open
        /// installments. Example: open installments of 200 and 300 accept any value up to 500.
        /// </summary>
        public void ValidateInstallments(List<Installment> installmentsThatAreOpen, decimal newValue)
        {
            if (installmentsThatAreOpen.Count == 0)
            {
                throw new Exception(
                    "Não é possível alterar valor de parcela de item que contém apenas uma parcela em aberto");
            }

            if (installmentsThatAreOpen.Any(c => c.IsBillingByMeasuredInstallment()) &&
                installmentsThatAreOpen.Count == 1)
            {
                throw new Exception("Não é possível alterar valor de última parcela em aberto");
            }

            var valueRestOfInstallments = installmentsThatAreOpen.Sum(c => c.DocTotal);

            if (newValue > valueRestOfInstallments)
            {
                throw new Exception("Valor informado é superior ao valor acumulado de parcelas restantes.");
            }
        }

        public void Update(Measurement measurement)
        {
            _measurementRepository.Update(measurement);
        }

        /// <summary>
        /// Reloads the header instead of using an object held by the caller, so only
        /// PurchaseOrderId changes on the stored row.
        /// </summary>
        public void UpdateMeasurementPurchaseOrderId(int docId, ResultDocument purchaseOrder)
        {
            var measurement = _measurementRepository.GetByKey(docId);

            measurement.PurchaseOrderId = purchaseOrder.DocEntry;

            _measurementRepository.Update(measurement);
        }

        /// <summary>
        /// Adds an entry for each contract down payment whose Id is not present, then for entries
        /// with a nonzero ContractId reloads DocEntry, totals and current balance from the contract
        /// down payment before validating each entry.
        /// </summary>
        private void ValidMeasurementDownPayment(Measurement measurement)
        {
            foreach (var downPay in _contractDownPaymentRepository.GetAllByContractId(
                measurement.ContractId))
            {
                if (!measurement.MsrDownPayments.Any(down => down.Id == downPay.Id))
                {
                    var newMeasurementDownPayment = new MeasurementDownPayment
                    {
                        ContractId = downPay.ContractId
                    };

                    measurement.MsrDownPayments.Add(newMeasurementDownPayment);
                }
            }

            foreach (var downPayment in measurement.MsrDownPayments)
            {
                downPayment.MeasurId = measurement.Id;
                downPayment.SequenceNumberMeasur = measurement.SequenceNumber;

                if (downPayment.ContractId != 0)
                {
                    var contractDownPayment = _contractDownPaymentRepository.GetByKey(downPayment.Id);

                    // A missing contract down payment stops processing with NoContractDownPayment.
                    if (contractDownPayment is null)
                    {
                        throw new Exception(MessageService.Message(MessageSystem.NoContractDownPayment));
                    }

                    downPayment.Balance =
                        _contractDownPaymentRepository.GetBalance(measurement.Id, contractDownPayment.DocEntry);

                    downPayment.DocEntry = contractDownPayment.DocEntry;
                    downPayment.DocTotal = contractDownPayment.DocTotal;
                    downPayment.PaidSum = contractDownPayment.PaidSum;
                }

                downPayment.Validate();
            }
        }

        /// <summary>
        /// Adds an entry for each contract tax not yet referenced by the measurement, then for each
        /// tax with a ContractTaxId copies all tax fields from the contract tax, so contract values
        /// replace whatever came from the client. Every tax is validated after that.
        /// </summary>
        private void ValidMeasurementTaxes(Measurement measurement)
        {
            foreach (var taxe in _contractTaxRepository.GetAllByContractId(measurement.ContractId))
            {
                if (!measurement.Taxes.Any(tax => tax.ContractTaxId == taxe.Id))
                {
                    var newMeasurementTax = new MeasurementTax
                    {
                        ContractTaxId = taxe.Id
                    };
                    measurement.Taxes.Add(newMeasurementTax);
                }
            }

            foreach (var tax in measurement.Taxes)
            {
                tax.MeasurementId = measurement.Id;

                {
                    if (tax.ContractTaxId != 0)
                    {
                        var contractTax = _contractTaxRepository.GetByKey(tax.ContractTaxId);
                        if (contractTax is null)
                        {
                            throw new Exception(MessageService.Message(MessageSystem.NoContractTax));
                        }

                        tax.Category = contractTax.Category;
                        tax.EffecDate = contractTax.EffecDate;
                        tax.PrctBsAmnt = contractTax.PrctBsAmnt;
                        tax.Rate = contractTax.Rate;
                        tax.TaxBase = contractTax.TaxBase;
                        tax.TaxSum = contractTax.TaxSum;
                        tax.WtCode = contractTax.WtCode;
                        tax.WtName = contractTax.WtName;
                    }
                }

                tax.Validate();
            }
        }

        /// <summary>
        /// Writes each uploaded attachment file under the web root, adds an entry for each contract
        /// document the measurement lacks, then refreshes each linked document's flags and
        /// description from its contract document and validates it.
        /// </summary>
        private void ValidMeasurementDocuments(Measurement measurement, List<IFormFile> files)
        {
            var documentsMandatories = _contractDocumentRepository.GetAllContractDocumentsByContractId(
                measurement.ContractId);

            foreach (var document in measurement.Documents)
            {
                foreach (var attachment in document.Attachments)
                {
                    var measurementDocumentAttach = new MeasurementDocumentAttach();

                    // Attachments are matched to uploads by exact file name; an attachment with no
                    // matching upload, or with an empty one, throws InvalidFile.
                    var uploadedFile = files.FirstOrDefault(f => f.FileName == attachment.FileName);

                    var path = "img/uploads/measurementDocumentAttchments";
                    // Files are stored under the UTC tick count, not the uploaded name. Example:
                    // an upload named "Report.PDF" is saved as the tick count followed by ".pdf".
                    var newFileName = DateTime.UtcNow.Ticks.ToString();

                    if (uploadedFile != null && uploadedFile.Length > 0)
                    {
                        // The extension is taken from the last dot and lower-cased, for example
                        // ".PDF" becomes ".pdf"; a name without a dot gives none.
                        var extension = Path.GetExtension(uploadedFile.FileName).ToLower();

                        using (var stream = new FileStream(
                                   Path.Combine(_environment.WebRootPath, path + "/" + newFileName + extension),
                                   FileMode.Create, FileAccess.Write))
                        {
                            uploadedFile.CopyTo(stream);
                        }

                        measurementDocumentAttach.ExtensionFile = extension;
                        measurementDocumentAttach.FileName = uploadedFile.FileName;
                    }
                    else
                    {
                        throw new Exception(MessageService.Message(MessageSystem.InvalidFile));
                    }
                }
            }

            foreach (var document in documentsMandatories)
            {
                if (!measurement.Documents.Any(doc => doc.ContractDocumentId == document.Id))
                {
                    var measurementDocument = new MeasurementDocument
                    {
                        ContractDocumentId = document.ContractId
                    };
                    measurement.Documents.Add(measurementDocument);
                }
            }

            foreach (var document in measurement.Documents)
            {
                document.MeasurementId = measurement.Id;

                if (document.ContractDocumentId != 0)
                {
                    var contractDocument = _contractDocumentRepository.GetByKey(document.ContractDocumentId);
                    _contractDocumentAttachRepository
                        .GetAllContractDocumentAttachesByDocumentId(
                            contractDocument.Id);

                    // The contract document stores its flags as numbers; any nonzero value becomes
                    // true.
                    document.NeedAttach = contractDocument.NeedAttach != 0;
                    document.Description = contractDocument.Description;
                    document.NeedAttachInTheLastMeasurement = contractDocument.NeedAttachInTheLastMeasurement != 0;
                    document.DateAdd = DateTime.Now;
                }

                document.Validate();
            }
        }

        /// <summary>
        /// Completes each discount from its contract discount. Linked discounts that also name an
        /// installment receive the full set of fields, including due date and value; linked
        /// discounts without one receive only the descriptive fields. GetDiscValue then runs on
        /// every discount, linked or not.
        /// </summary>
        private void ProcessMeasurementDiscounts(Measurement measurement)
        {
            foreach (var discount in measurement.Discounts)
            {
                ContractDiscount contractDiscount =
                    _contractDiscountRepository.GetByKey(discount.ContractDiscountId);


                bool isContractDiscountLine = discount.ContractDiscountId != 0;
                // isMeasureLine is read from the discount's own InstallmentId before the copy
                // below replaces it with the contract discount's.
                bool isMeasureLine = discount.InstallmentId != 0;


                if (isContractDiscountLine)
                {
                    if (isMeasureLine)
                    {
                        discount.Description = contractDiscount.Description;
                        discount.TypeEnum = contractDiscount.TypeValueEnum;
                        discount.DiscBalance = contractDiscount.DiscBalance;
                        discount.InstallmentId = contractDiscount.InstallmentId;
                        discount.DiscountGroupId = contractDiscount.DiscountGroupId;
                        discount.NotDeduce = contractDiscount.NotDeduce;
                        discount.Manual = contractDiscount.Manual;

                        // The contract's due date is used only when it is set and later than
                        // DateTime.MinValue; otherwise the discount keeps its own.
                        if (contractDiscount.DueDate != null && contractDiscount.DueDate > DateTime.MinValue)
                        {
                            discount.DueDate = contractDiscount.DueDate.To<DateTime>();
                        }

                        // A value-type discount takes the contract discount's remaining balance,
                        // while a percentage discount takes its rate.
                        if (discount.TypeEnum == TypeValueEnum.Value)
                        {
                            discount.DiscValue = contractDiscount.DiscBalance;
                        }

                        if (discount.TypeEnum == TypeValueEnum.Percentage)
                        {
                            discount.DiscValue = contractDiscount.DiscValue;
                        }
                    }
                    else
                    {
                        discount.Description = contractDiscount.Description;
                        discount.TypeEnum = contractDiscount.TypeValueEnum;
                        discount.DiscBalance = contractDiscount.DiscBalance;
                        discount.InstallmentId = contractDiscount.InstallmentId;
                        discount.DiscountGroupId = contractDiscount.DiscountGroupId;
                        discount.NotDeduce = contractDiscount.NotDeduce;
                    }
                }


                discount.GetDiscValue();
            }

        }

        /// <summary>
        /// For every line: finds its contract line, links the line to the measurement, fills an
        /// empty line from the contract line, computes the guarantee, refreshes the line total,
        /// fills cost centres when they may not be changed, and resets taxes of installment-billed
        /// lines to the contract's values.
        /// </summary>
        private void ProcessMeasurementLine(Measurement measurement, Contract contract)
        {
            var setting = _settingRepository.GetSetting();

            measurement.Lines.ForEach(line =>
            {
                var UN = 100;
                var contractLine = contract.Lines.FirstOrDefault(c => c.Id == line.ContractLineId);


                if (contract == null)
                {
                    throw new Exception(MessageService.Message(MessageSystem.InvalidContractId));
                }

                // A line whose ContractLineId is not among the contract's lines throws
                // InvalidLineContract.
                if (contractLine == null)
                {
                    throw new Exception(
                        MessageService.Message(MessageSystem.InvalidLineContract));
                }

                line.MeasurementId = measurement.Id;

                // Only a line without an item code is filled from the contract line; a line that
                // already has one keeps its own values.
                if (line.ItemCode.IsNullorEmpty())
                {
                    FillMeasurementLineByContractLine(line, contractLine);
                }

                // Guarantee is a percentage. Example: MeasurementTotal 1000 with Guarantee 5 gives
                // GuaranteeTotal 50.
                line.GuaranteeTotal = line.MeasurementTotal * (line.Guarantee / UN);

                line.RefreshTotal();

                // When cost centres may not be changed in the measurement, each of the five codes
                // comes from the contract line, falling back to the contract header when the
                // line's code is blank.
                if (!setting.ChangeCenterCostInMensurement)
                {
                    line.OcrCode = string.IsNullOrWhiteSpace(contractLine.OcrCode)
                        ? contract.OcrCode
                        : contractLine.OcrCode;

                    line.OcrCode2 = string.IsNullOrWhiteSpace(contractLine.OcrCode2)
                        ? contract.OcrCode2
                        : contractLine.OcrCode2;

                    line.OcrCode3 = string.IsNullOrWhiteSpace(contractLine.OcrCode3)
                        ? contract.OcrCode3
                        : contractLine.OcrCode3;

                    line.OcrCode4 = string.IsNullOrWhiteSpace(contractLine.OcrCode4)
                        ? contract.OcrCode4
                        : contractLine.OcrCode4;

                    line.OcrCode5 = string.IsNullOrWhiteSpace(contractLine.OcrCode5)
                        ? contract.OcrCode5
                        : contractLine.OcrCode5;
                }

                // Only measured-installment and recurrence lines have their taxes reset from the
                // contract taxes, and only when the tax names a contract tax and the
                // AllowChangeTaxesApproveMeasurement setting does not pass Verify.IsBool.
                if (line.BillingType == (int) BillingTypeEnum.MeasuredInstallment ||
                    line.BillingType == (int) BillingTypeEnum.Recurrence)
                {
                    line.Taxes.ForEach(MeasurementLineTax =>
                    {
                        if (MeasurementLineTax.ContractTaxId != 0 &&
                            !Verify.IsBool(setting.AllowChangeTaxesApproveMeasurement))
                        {
                            var contractTax =
                                _contractTaxRepository.GetByKey(MeasurementLineTax.ContractTaxId);

                            MeasurementLineTax.WtCode = contractTax.WtCode;
                            MeasurementLineTax.WtName = contractTax.WtName;
                            MeasurementLineTax.Rate = contractTax.Rate;
                            MeasurementLineTax.EffecDate = contractTax.EffecDate;
                            MeasurementLineTax.PrctBsAmnt = contractTax.PrctBsAmnt;
                            MeasurementLineTax.TaxBase = contractTax.TaxBase;
                            MeasurementLineTax.TaxCalcBase = contractTax.TaxCalcBase;
                            MeasurementLineTax.TaxSum = contractTax.TaxSum;
                            MeasurementLineTax.Category = contractTax.Category;
                        }
                    });
                }
            });
        }

        /// <summary>
        /// Copies item, quantity, price, balance, guarantee and billing data from the contract
        /// line; DueDate comes from DueDateBase and UnitMeasureId from MeasureUnitId.
        /// </summary>
        public void FillMeasurementLineByContractLine(MeasurementLine measurementLine, ContractLine pContractLine)
        {
            measurementLine.ContractLineId = pContractLine.Id;
            measurementLine.SourceId = pContractLine.SourceId;
            measurementLine.ItemCode = pContractLine.ItemCode;
            measurementLine.ItemName = pContractLine.ItemName;
            measurementLine.Quantity = pContractLine.Quantity;
            measurementLine.PriceUnit = pContractLine.PriceUnit;
            measurementLine.QuantityBalance = pContractLine.QuantityBalance;
            measurementLine.LineTotalBalance = pContractLine.LineTotalBalance;
            measurementLine.Guarantee = pContractLine.Guarantee;
            measurementLine.LineTotal = pContractLine.LineTotal;
            measurementLine.UnitMeasureId = pContractLine.MeasureUnitId;
            measurementLine.TaxRate = pContractLine.TaxRate;
            measurementLine.UsageId = pContractLine.UsageId;
            measurementLine.Notes = pContractLine.Notes;
            measurementLine.BillingTypeEnum = pContractLine.BillingTypeEnum;
            measurementLine.DueDate = pContractLine.DueDateBase;
            measurementLine.LineProcessType = pContractLine.LineProcessType;
            measurementLine.WhsCode = pContractLine.WhsCode;
        }

        /// <summary>
        /// Runs only when the contract's first line has no line items and no measurement line comes
        /// from an item list. In that case each contract line may appear at most once and must
        /// belong to the contract. A contract with no lines skips the checks, since the
        /// null-conditional gives null and null is not equal to 0.
        /// </summary>
        private void ValidLinesContractLineId(Measurement measurement, Contract contract)
        {
            var count = measurement.Lines.Count(x => x.IsListItemOrigin);

            if (contract.Lines.FirstOrDefault()?.LineItems.Count == 0 && count == 0)
            {
                if (measurement.Lines.GroupBy(line => line.ContractLineId)
                    .Where(line => line.Count() > 1).Any())
                {
                    throw new Exception(MessageService.Message(MessageSystem.InvalidContractLineIdsOfMeasurementLines));
                }

                foreach (var line in measurement.Lines)
                {
                    if (!contract.Lines.Any(cLine => cLine.Id == line.ContractLineId))
                    {
                        throw new Exception(
                            MessageService.Message(MessageSystem.InvalidContractLineIdsOfMeasurementLines));
                    }
                }
            }
        }

        /// <summary>
        /// Measurements that generate no approval sequence are skipped; otherwise the request is
        /// sent with the header id, the user and the contract type.
        /// </summary>
        public void ApproveMeasurement(Measurement measurement)
        {
            if (measurement.IsNotGenerateApprovalSequence())
                return;

            _approvalFlowMeasurementService.SendDocToApproval(measurement.Id, 0, measurement.UserName,
                measurement.ContractTypeEnum);
        }

        /// <summary>
        /// Sends each attachment of each document for approval by its id, so it must run after the
        /// attachments have been saved and given ids.
        /// </summary>
        public void ApproveMeasurementDocumentAttachment(Measurement measurement)
        {
            if (measurement.IsNotGenerateApprovalSequence())
                return;

            if (measurement.Documents == null || !measurement.Documents.Any())
                return;

            foreach (var att in measurement.Documents)
            {
                if (att.Attachments != null && att.Attachments.Any())
                {
                    foreach (var attachment in att.Attachments)
                    {
                        _approvalFlowMeasurementDocumentService.SendDocToApproval(attachment.Id, 0,
                            measurement.UserName, measurement.ContractTypeEnum);
                    }
                }
            }
        }

        /// <summary>
        /// For provider contracts only, and only when the measurement's DocTotal equals the
        /// remaining balance of all the contract's lines as stored, every document flagged for the
        /// last measurement must have at least one attachment. Example: line balances of 600 and
        /// 400 with DocTotal 1000 make this the last measurement.
        /// </summary>
        public void CheckDocuments(Contract contract, Measurement measurement)
        {
            var documentsNecessaryLastMeasurement = measurement.Documents.Where(c => c.IsNeedAttachInTheLastMeasurement()).ToList();

            if (!documentsNecessaryLastMeasurement.Any())
                return;

            var contractLines = _contractLineRepository.GetAllContractLinesByContractId(contract.Id);

            if (contract.ContractTypeEnum == ContractTypeEnum.Provider)
            {
                if (measurement.DocTotal != contractLines.Sum(c => c.LineTotalBalance))
                    return;

                foreach (var document in documentsNecessaryLastMeasurement)
                {
                    if (!document.Attachments.Any())
                    {
                        throw new Exception(MessageService.Message(MessageSystem.NoDocumentOnContractFinilization));
                    }
                }
            }
            
        }

        private void CheckContractAddConclusionDate(Contract contract, Measurement measurement)
        {
            // Only the date part of DateAdd is compared, so a measurement dated on the conclusion
            // day passes whatever its time.
            if (measurement.DateAdd.Date > contract.DateConclusion)
            {
                throw new Exception(MessageService.Message(MessageSystem.MakeMeasurementAfterConcludedContract));
            }
        }

        /// <summary>
        /// The next number is the highest sequence among the contract's measurements plus one.
        /// Example: existing numbers 1, 2 and 5 give 6; a contract with none gives 1.
        /// </summary>
        public void SetSequenceNumber(Measurement measurement)
        {
            var measurements = _measurementRepository.GetByContractId(measurement.ContractId);

            measurement.SequenceNumber = measurements.Any()
                ? measurements.Max(c => c.SequenceNumber)
                : 0;

            measurement.SequenceNumber = measurement.SequenceNumber + 1;
        }

        /// <summary>
        /// Throws only when the card code differs from the contract's, the contract does not allow
        /// another partner, and the contract is not a consumer contract.
        /// </summary>
        private void CheckIfIsAllowChangePartner(Measurement measurement, Contract contract)
        {
            if (contract.CardCode != measurement.CardCode)
            {
                if (!contract.AllowChangePartner && contract.IsConstumerContract() == false)
                {
                    throw new Exception(
                        MessageService.Message(MessageSystem.CanNotChangePartnerInContract));
                }
            }
        }

        /// <summary>
        /// Provider contracts throw MeasurementWithNoDocument in two cases: a document that needs
        /// an attachment has not been received, or this is the last measurement and a document
        /// flagged for the last measurement has not been received.
        /// </summary>
        public void CheckIfNeedDocument(Measurement measurement, Contract contract)
        {
            var isRequiredDocuments = IsRequiredDocuments(measurement);
            var isProviderContract = _contractService.IsProviderContract(contract);

            if (isRequiredDocuments && isProviderContract)
            {
                throw new Exception(MessageService.Message(MessageSystem.MeasurementWithNoDocument));
            }

            var isNeedAttachInTheLastMeasurement = IsNeedAttachInTheLastMeasurement(measurement);

            if (isNeedAttachInTheLastMeasurement && isProviderContract)
            {
                throw new Exception(MessageService.Message(MessageSystem.MeasurementWithNoDocument));
            }
        }

        /// <summary>
        /// The measurement counts as the last one when its DocTotal equals the sum of
        /// LineTotalBalance on its own lines, which holds the contract balances copied when the
        /// lines were filled. Example: two lines with balances 300 and 200 and a DocTotal of 500.
        /// </summary>
        private bool IsNeedAttachInTheLastMeasurement(Measurement measurement)
        {
            if (measurement.Documents.Any(c => c.IsNeedAttachInTheLastMeasurement() && !c.IsReceived()))
            {
                var docAmountExpected = measurement.DocTotal;
                var docTotalSum = measurement.Lines.Sum(c => c.LineTotalBalance);

                return docAmountExpected == docTotalSum;
            }

            return false;
        }

        private bool IsRequiredDocuments(Measurement measurement)
        {
            return measurement.Documents.Any(doc => doc.IsNeedAttach() && !doc.IsReceived());
        }

        /// <summary>
        /// Builds lines only from input lines that name an installment, each valued at the
        /// installment's DocTotal; a line without an installment is rejected unless its billing
        /// type is Measurement, in which case it is left out.
        /// </summary>
        private void MeasurementIsBillingByContrac(Measurement measurement, MeasurementAdd measurementAdd,
            Contract contract)
        {
            var listLinesAdd = new List<MeasurementLine>();

            measurementAdd.Lines.ForEach(line =>
            {
                var newLine = new MeasurementLine();

                if (line.InstallmentId.IsZeroOrNull() &&
                    line.BillingType != BillingTypeEnum.Measurement)
                {
                    throw new Exception(
                        MessageService.Message(MessageSystem.InstallmentNotDefinedToWithTypeOfRevenueOfItem, line.ItemCode));
                }

                if (!line.InstallmentId.IsZeroOrNull())
                {
                    var installment = _installmentRepository.GetByKey((int) line.InstallmentId);

                    if (installment.IsZeroOrNull())
                    {
                        throw new Exception(MessageService.Message(MessageSystem.InvalidLineContract));
                    }

                    // An installment already linked to a measurement cannot be measured twice and
                    // throws DocumentAlreadyExists.
                    if (!installment.MeasurementId.IsZeroOrNull())
                    {
                        throw new Exception(
                            MessageService.Message(MessageSystem.DocumentAlreadyExists));
                    }

                    newLine.ContractLineId = line.ContractLineId.GetValueOrDefault();
                    newLine.InstallmentId = line.InstallmentId.GetValueOrDefault();
                    newLine.MeasurementValue = installment.DocTotal;
                    newLine.MeasurementById = 1;

                    var PrjCode = contract.Lines
                        .Where(c => c.Id == line.ContractLineId).FirstOrDefault()
                        .PrjCode;

                    newLine.PrjCode = PrjCode;

                    listLinesAdd.Add(newLine);
                }
            });

            measurement.Lines = listLinesAdd;
        }

        /// <summary>
        /// Turns each input line into a new MeasurementLine, mixing user values (prices, totals,
        /// cost centres) with contract-line values (balances, guarantee, billing data); the
        /// resulting list replaces measurement.Lines.
        /// </summary>
        private void FillAddingMeasurementLines(Measurement measurement, MeasurementAdd measurementAdd,
            Contract contract)
        {
            var listLinesAdd = new List<MeasurementLine>();
            var settings = _settingRepository.GetSetting();

            measurementAdd.Lines.ForEach(line =>
            {
                var newLine = new MeasurementLine();

                // A zero or missing measured value, or a missing measurement basis, rejects the
                // request before any line is built.
                if (line.MeasurementValue.IsZeroOrNull())
                {
                    throw new Exception(
                        MessageService.Message(MessageSystem.InvalidMeasureValue));
                }

                if (line.MeasurementById.IsZeroOrNull())
                {
                    throw new Exception(
                        MessageService.Message(MessageSystem.invalidMeasurementById));
                }

                var contractLine = contract.Lines.Where(c => c.Id == line.ContractLineId).FirstOrDefault();

                newLine.ItemCode = line.ItemCode;
                newLine.ItemName = line.ItemName;
                newLine.ReferenceDateFinal = line.ReferenceDateFinal;
                newLine.ReferenceDateInitial = line.ReferenceDateInitial;
                newLine.PriceUnit = line.PriceUnit.GetValueOrDefault();
                newLine.Discount = line.Discount.GetValueOrDefault();
                newLine.LineTotal = line.LineTotal.GetValueOrDefault();
                newLine.DiscProratedMsr = line.DiscProratedMsr.GetValueOrDefault();
                newLine.UseDiscountLine = settings.EditMeasurementDiscountLine;
                newLine.MeasurementTotal = line.MeasurementTotal.GetValueOrDefault();
                newLine.MeasurementValue = line.MeasurementValue.GetValueOrDefault();
                newLine.TotalAfterDiscProratedMsr = line.TotalAfterDiscProratedMsr.GetValueOrDefault();
                newLine.IsListItemOrigin = line.IsListItemOrigin;
                newLine.ContractLineItemId = line.ContractLineItemId;
                newLine.ContractLineItemPrice = line.ContractLineItemPrice.GetValueOrDefault();
                newLine.ContractLineItemDesc = line.ContractLineItemDesc;
                newLine.MeasurementLineItemSource = line.MeasurementLineItemSource.To<int>();
                // Set from line.Id for now; both branches below set it again from
                // line.ContractLineId.
                newLine.ContractLineId = line.Id.GetValueOrDefault();

                newLine.SourceId = contractLine.SourceId;
                newLine.Quantity = contractLine.Quantity;
                newLine.QuantityBalance = contractLine.QuantityBalance;
                newLine.LineTotalBalance = contractLine.LineTotalBalance;
                newLine.Guarantee = contractLine.Guarantee;
                newLine.UnitMeasureId = contractLine.MeasureUnitId;
                newLine.TaxRate = contractLine.TaxRate;
                newLine.UsageId = contractLine.UsageId;
                newLine.Notes = line.Notes;
                newLine.BillingTypeEnum = contractLine.BillingTypeEnum;
                newLine.DueDate = contractLine.DueDateBase;
                newLine.LineProcessType = contractLine.LineProcessType;
                newLine.WhsCode = contractLine.WhsCode;
                newLine.PrjCode = line.PrjCode;
                newLine.OcrCode = line.OcrCode;
                newLine.OcrCode2 = line.OcrCode2;
                newLine.OcrCode3 = line.OcrCode3;
                newLine.OcrCode4 = line.OcrCode4;
                newLine.OcrCode5 = line.OcrCode5;

                // Lines not billed by contract keep the user's basis and value. Contract-billed
                // lines must name an open, unlinked installment, get basis 1 and take the contract
                // line's project.
                if (!contractLine.IsBillingByContract())
                {
                    newLine.ContractLineId = line.ContractLineId.GetValueOrDefault();
                    newLine.MeasurementById = line.MeasurementById.GetValueOrDefault();
                    newLine.MeasurementValue = line.MeasurementValue.GetValueOrDefault();

                    listLinesAdd.Add(newLine);
                }
                else
                {
                    if (line.InstallmentId.IsZeroOrNull())
                    {
                        throw new Exception(
                            MessageService.Message(MessageSystem.InstallmentNotDefinedToWithTypeOfRevenueOfItem, line.ItemCode));
                    }

                    if (!line.InstallmentId.IsZeroOrNull())
                    {
                        var installment = _installmentRepository.GetByKey((int) line.InstallmentId);

                        if (installment.IsZeroOrNull())
                        {
                            throw new Exception(MessageService.Message(MessageSystem.InvalidLineContract));
                        }

                        if (!installment.MeasurementId.IsZeroOrNull())
                        {
                            throw new Exception(
                                MessageService.Message(MessageSystem.DocumentAlreadyExists));
                        }

                        newLine.ContractLineId = line.ContractLineId.GetValueOrDefault();
                        newLine.InstallmentId = line.InstallmentId.GetValueOrDefault();
                        // List-item and measured-installment lines keep the typed value, while
                        // other contract-billed lines take the installment's DocTotal. Example: an
                        // installment of 250 forces a value of 250 whatever was typed.
                        newLine.MeasurementValue = line.IsListItemOrigin ? line.MeasurementValue.GetValueOrDefault() :
                            line.BillingType == BillingTypeEnum.MeasuredInstallment ? line.MeasurementValue.GetValueOrDefault() :
                            installment.DocTotal;
                        newLine.MeasurementById = 1;

                        var PrjCode = contract.Lines
                            .Where(c => c.Id == line.ContractLineId).FirstOrDefault()
                            .PrjCode;

                        newLine.PrjCode = PrjCode;

                        listLinesAdd.Add(newLine);
                    }
                }

                // newLine is already in listLinesAdd; these assignments still reach it because the
                // list holds the same object.
                if (!line.Taxes.IsNullOrEmpty())
                {
                    newLine.Taxes = line.Taxes.Select(lineTaxe => new MeasurementLineTax()
                    {
                        ContractTaxId = lineTaxe.ContractTaxId,
                        WtCode = lineTaxe.WtCode,
                        WtName = lineTaxe.WtName,
                        Rate = lineTaxe.Rate,
                        EffecDate = lineTaxe.EffecDate,
                        PrctBsAmnt = lineTaxe.PrctBsAmnt,
                        TaxBase = lineTaxe.TaxBase,
                        TaxCalcBase = lineTaxe.TaxCalcBase,
                        TaxSum = lineTaxe.TaxSum,
                        Category = lineTaxe.Category
                    }).ToList();
                }

                // Line items are copied with their incoming ids and parent ids; AddMeasurementLine
                // later sets their MeasurementLineId to the saved line's id.
                if (!line.MeasurementLineItem.IsNullOrEmpty())
                {
                    newLine.LineItem = line.MeasurementLineItem.Select(measurementLineItem =>
                        new MeasurementLineItem
                        {
                            Id = measurementLineItem.Id,
                            MeasurementLineId = measurementLineItem.MeasurementLineId,
                            ContractLineItemId = measurementLineItem.ContractLineItemId,
                            Sequence = measurementLineItem.Sequence,
                            Description = measurementLineItem.Description,
                            MeasureUnitId = measurementLineItem.MeasureUnitId,
                            PriceUnit = measurementLineItem.PriceUnit,
                            DaysForDelivery = measurementLineItem.DaysForDelivery,
                            ItemCode = measurementLineItem.ItemCode,
                            ItemName = measurementLineItem.ItemName,
                            Quantity = measurementLineItem.Quantity,
                            Total = measurementLineItem.Total,
                            PrjCode = measurementLineItem.PrjCode,
                            OcrCode = measurementLineItem.OcrCode,
                            OcrCodeName = measurementLineItem.OcrCodeName,
                            OcrCode2 = measurementLineItem.OcrCode2,
                            OcrCode3 = measurementLineItem.OcrCode3,
                            OcrCode4 = measurementLineItem.OcrCode4,
                            OcrCode5 = measurementLineItem.OcrCode5,
                            Source = measurementLineItem.Source
                        }).ToList();
                }
            });

            measurement.Lines = listLinesAdd;
        }

        #endregion

        #region Get methods

        public List<Measurement> GetAll()
        {
            return _measurementRepository.GetAll();
        }

        public List<Measurement> GetAllWithPagination(int skip)
        {
            return _measurementRepository.GetAllWithPagination(skip);
        }

        /// <summary>
        /// Throws MeasurementNotFound with the id when the repository returns null, so callers
        /// never receive null.
        /// </summary>
        public Measurement GetMeasurementById(int id)
        {
            var measurement = _measurementRepository.GetMeasurementById(id);

            if (measurement == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.MeasurementNotFound, id.ToString()));
            }

            return measurement;
        }

        public Measurement GetByKey(int id)
        {
            var measurement = _measurementRepository.GetByKey(id);

            if (measurement == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.MeasurementNotFound, id.ToString()));
            }

            return measurement;
        }

        /// <summary>
        /// Unlike GetByKey, a missing row throws ContractOneException, and the returned header has
        /// the time removed from DateAdd.
        /// </summary>
        public Measurement GetByKeyWithoutlines(int id)
        {
            var measurementInDataBase = _measurementRepository.GetByKeyWithoutlines(id);

            if (measurementInDataBase == null)
            {
                throw new ContractOneException(MessageService.Message(MessageSystem.MeasurementNotFound, id.ToString()));
            }

            FormatDate(measurementInDataBase);

            return measurementInDataBase;
        }

        /// <summary>
        /// Round-trips DateAdd through the yyyy-MM-dd text form with the invariant culture, so the
        /// time of day is dropped. Example: 14:30 on a day becomes midnight of that day, with Kind
        /// Unspecified.
        /// </summary>
        private void FormatDate(Measurement measurementInDataBase)
        {
            if (!Verify.IsNull(measurementInDataBase.DateAdd))
            {
                measurementInDataBase.DateAdd = DateTime.ParseExact(
                    measurementInDataBase.DateAdd.ToString("yyyy-MM-dd"),
                    "yyyy-MM-dd",
                    CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Looks up by measurement id; only a null result throws, so an empty list is returned as
        /// is.
        /// </summary>
        public List<MeasurementDiscount> GetDiscountByKey(int id)
        {
            var measurement = _measurementDiscountRepository.GetDiscountByMeasurementId(id);

            if (measurement == null)
            {
                throw new ContractOneException(MessageService.Message(MessageSystem.MeasurementNotFound));
            }

            return measurement;
        }

        public List<MeasurementTax> GetTaxByKey(int id)
        {
            var measurement = _measurementTaxRepository.GetByMeasurementId(id);

            if (measurement == null)
            {
                throw new ContractOneException(MessageService.Message(MessageSystem.MeasurementNotFound));
            }

            return measurement;
        }

        #endregion

        #region Remove methods

        /// <summary>
        /// Reloads the measurement and all its children from the database, ignoring what the caller
        /// passed except Id, then deletes from the deepest rows upward before the header.
        /// Installments and contract line balances are not changed here.
        /// </summary>
        public void Remove(Measurement measurement)
        {
            measurement = _measurementRepository.GetByKey(measurement.Id);

            if (measurement == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.MeasurementNotFound));
            }

            measurement.Lines = _measurementLineRepository.GetByMeasurementId(measurement.Id);

            measurement.Lines.ForEach(line =>
            {
                line.Taxes = _measurementLineTaxRepository.GetByMeasurementLineId(line.Id);
            });

            measurement.Taxes = _measurementTaxRepository.GetByMeasurementId(measurement.Id);
            measurement.Discounts = _measurementDiscountRepository.GetByMeasurementId(measurement.Id);
            measurement.Documents = _measurementDocumentRepository.GetByMeasurementId(measurement.Id);
            measurement.Documents.ForEach(doc =>
            {
                doc.Attachments = _measurementDocumentAttachRepository.GetByMeasurementDocumentId(doc.Id);
            });
            measurement.MsrDownPayments = _measurementDownPaymentRepository.GetByMeasurementId(measurement.Id);

            // Line taxes go before lines and attachments before documents, so no row is deleted
            // while rows that point to it remain.
            measurement.Lines.ForEach(line =>
            {
                line.Taxes.ForEach(tax => { _measurementLineTaxRepository.Remove(tax); });
            });

            measurement.Lines.ForEach(line => { _measurementLineRepository.Remove(line); });
            measurement.Taxes.ForEach(tax => { _measurementTaxRepository.Remove(tax); });
            measurement.Discounts.ForEach(disc => { _measurementDiscountRepository.Remove(disc); });

            measurement.Documents.ForEach(doc =>
            {
                doc.Attachments.ForEach(attach => { _measurementDocumentAttachRepository.Remove(attach); });
            });

            measurement.Documents.ForEach(doc => { _measurementDocumentRepository.Remove(doc); });
            measurement.MsrDownPayments.ForEach(down => { _measurementDownPaymentRepository.Remove(down); });

            _measurementRepository.Remove(measurement);
        }

        #endregion

        #region Update methods

        private void AddMeasurementLineTax(MeasurementLineTax measurementLineTax)
        {
            measurementLineTax.Validate();
            _measurementLineTaxRepository.Add(measurementLineTax);
        }

        private void AddMeasurementLineItem(MeasurementLineItem measurementLineItem)
        {
            _measurementLineItemRepository.Add(measurementLineItem);
        }

        /// <summary>
        /// Validates the line and its installment rule, inserts it to obtain an id, then saves its
        /// items and taxes under that id; the items and taxes cannot be saved earlier.
        /// </summary>
        private void AddMeasurementLine(MeasurementLine measurementLine)
        {
            measurementLine.Validate();
            CheckIfNeedInstallmentId(measurementLine);
            _headerMeasurementLineRepository.Add(measurementLine);

            SetMeasurementLineItem(measurementLine);
            SetMeasurementTaxes(measurementLine);
        }

        /// <summary>
        /// Every tax gets the line id before any is inserted; each insert validates its tax first.
        /// </summary>
        private void SetMeasurementTaxes(MeasurementLine measurementLine)
        {
            measurementLine.Taxes.ForEach(tax => { tax.MeasurementLineId = measurementLine.Id; });

            measurementLine.Taxes.ForEach(tax => { AddMeasurementLineTax(tax); });
        }

        private void SetMeasurementLineItem(MeasurementLine measurementLine)
        {
            measurementLine.LineItem
                .ForEach(lineItem => { lineItem.MeasurementLineId = measurementLine.Id; });

            measurementLine.LineItem
                .ForEach(lineItem => AddMeasurementLineItem(lineItem));
        }

        /// <summary>
        /// Validates and updates an existing line, then brings its stored taxes into line with the
        /// taxes it now holds.
        /// </summary>
        private void UpdateMeasurementLine(MeasurementLine measurementLine)
        {
            measurementLine.Validate();
            CheckIfNeedInstallmentId(measurementLine);
            UserValuesToColumns();
            _measurementLineRepository.Update(measurementLine);
            SaveMeasurementLineTax(measurementLine);
        }

        /// <summary>
        /// Compares stored and incoming taxes by Id: stored ones missing from the line are deleted,
        /// ones present in both are updated, and incoming ones with no stored match, such as Id 0,
        /// are inserted. Example: stored {1, 2} and incoming {2, 0} delete 1, update 2 and insert
        /// the new tax.
        /// </summary>
        private void SaveMeasurementLineTax(MeasurementLine measurementLine)
        {
            List<MeasurementLineTax> taxesInDb = _measurementLineTaxRepository.GetByMeasurementLineId(measurementLine.Id);
            var taxesToRemove = taxesInDb.Where(tax => !measurementLine.Taxes.Any(inTax => inTax.Id == tax.Id))
                .ToList();
            var taxesToUpdated = measurementLine.Taxes.Where(inTax => taxesInDb.Any(tax => tax.Id == inTax.Id))
                .ToList();
            var taxesToAdded = measurementLine.Taxes.Where(inTax => !taxesInDb.Any(tax => tax.Id == inTax.Id))
                .ToList();

            taxesToRemove.ForEach(tax => { RemoveMeasurementLine(tax); });
            taxesToUpdated.ForEach(tax => { _measurementLineTaxRepository.Update(tax); });
            taxesToAdded.ForEach(tax => { AddMeasurementLineTax(tax); });
        }

        private void RemoveMeasurementLine(MeasurementLineTax tax)
        {
            _measurementLineTaxRepository.Remove(tax);
        }

        private void AddMeasurementDiscount(MeasurementDiscount measurementDiscount)
        {
            measurementDiscount.Validate();
            _measurementDiscountRepository.Add(measurementDiscount);
        }

        /// <summary>
        /// Deletes the line row and then each tax on the in-memory line.
        /// </summary>
        private void RemoveMeasurementLine(MeasurementLine measurementLine)
        {
            _measurementLineRepository.Remove(measurementLine);

            measurementLine.Taxes.ForEach(tax => { _measurementLineTaxRepository.Remove(tax); });
        }

        /// <summary>
        /// The file is stored first so the attachment row is inserted with its ArchiveId already
        /// set.
        /// </summary>
        private void AddMeasurementDocumentAttach(MeasurementDocumentAttach measurementDocumentAttach)
        {
            SaveArchives(measurementDocumentAttach);
            _measurementDocumentAttachRepository.Add(measurementDocumentAttach);
        }

        /// <summary>
        /// An attachment without file content throws a plain Exception with no message; otherwise
        /// the content goes into a new archive row and its id is kept on the attachment.
        /// </summary>
        private void SaveArchives(MeasurementDocumentAttach measurementDocumentAttach)
        {
            if (measurementDocumentAttach.Archive == null)
            {
                throw new Exception();
            }

            var archive = new Archive { FileName = measurementDocumentAttach.FileName, FileDate = DateTime.Now };
            archive.SetFileMemory(measurementDocumentAttach.Archive);
            var fileId = _archiveRepository.Add(archive);
            measurementDocumentAttach.ArchiveId = fileId;
        }

        /// <summary>
        /// Inserts the document to get its id, gives every attachment that id, then stores each
        /// attachment and its file.
        /// </summary>
        private void AddMeasurementDocument(MeasurementDocument measurementDocument)
        {
            measurementDocument.Validate();
            _measurementDocumentRepository.Add(measurementDocument);

            measurementDocument.Attachments.ForEach(attach =>
                attach.MeasurementDocumentId = measurementDocument.Id);

            measurementDocument.Attachments.ForEach(attach => AddMeasurementDocumentAttach(attach));
        }

        private void RemoveMeasurementDocument(MeasurementDocument measurementDocument)
        {
            _measurementDocumentRepository.Remove(measurementDocument);

            measurementDocument.Attachments.ForEach(att => { _measurementDocumentAttachRepository.Remove(att); });
        }

        private void UpdateMeasurementDocument(MeasurementDocument measurementDocument)
        {
            measurementDocument.Validate();
            _measurementDocumentRepository.Update(measurementDocument);
            SaveMeasureDocumentAttachment(measurementDocument);
        }

        /// <summary>
        /// Same Id comparison as the line taxes: stored attachments missing from the document are
        /// deleted, matching ones updated, and new ones stored along with their files.
        /// </summary>
        private void SaveMeasureDocumentAttachment(MeasurementDocument measurementDocument)
        {
            var attachmentInDb =
                _measurementDocumentAttachRepository.GetByMeasurementDocumentId(measurementDocument.Id);

            var attachmentToRemove = attachmentInDb
                .Where(att => !measurementDocument.Attachments
                    .Any(inTax => inTax.Id == att.Id)).ToList();

            var attachmentToUpdated = measurementDocument.Attachments.Where(inAtt => attachmentInDb
                    .Any(att => att.Id == inAtt.Id))
                .ToList();

            var attachmentToAdded = measurementDocument.Attachments.Where(inAtt => !attachmentInDb
                    .Any(att => att.Id == inAtt.Id))
                .ToList();

            attachmentToRemove.ForEach(att => { _measurementDocumentAttachRepository.Remove(att); });
            attachmentToUpdated.ForEach(att => { _measurementDocumentAttachRepository.Update(att); });
            attachmentToAdded.ForEach(att => { AddMeasurementDocumentAttach(att); });
        }

        private void AddMeasurementTax(MeasurementTax measurementTax)
        {
            measurementTax.Validate();
            _measurementTaxRepository.Add(measurementTax);
        }

        private void UpdateMeasurementTax(MeasurementTax measurementTax)
        {
            measurementTax.Validate();
            _measurementTaxRepository.Update(measurementTax);
        }

        private void UserValuesToColumns()
        {
        }

        /// <summary>
        /// Applies only to lines with installment id 0: for non-consumer contracts, a measured line
        /// whose contract line is billed by contract or by line value must name an installment,
        /// otherwise it throws InvalidLineContract.
        /// </summary>
        private void CheckIfNeedInstallmentId(MeasurementLine measurementLine)
        {
            decimal DefaultValue = 0;

            if (DefaultValue.Equals(measurementLine.InstallmentId))
            {
                ContractLine ContracLine =
                    _contractLineRepository.GetByKey(measurementLine.ContractLineId);

                if (!_contractService.GetByKey(ContracLine.ContractId).IsConstumerContract()
                    && measurementLine.IsMeasured())
                {
                    if (ContracLine.IsBillingByContract() || ContracLine.IsBillingByLineValue())
                    {
                        throw new Exception(MessageService.Message(MessageSystem.InvalidLineContract));
                    }
                }
            }
        }

        #endregion

        #region Correction request

        /// <summary>
        /// Sets the status only on the object passed in; it returns the lines' and discounts'
        /// amounts to the contract and reopens a closed contract, but the measurement row is not
        /// saved here.
        /// </summary>
        public void CorrectionRequest(Measurement measurement)
        {
            measurement.StatusEnum = MeasurementStatusEnum.PendingCorrection;

            AppendBalanceContractLineAndDiscount(measurement);

            ActiveContractIfIsClosed(measurement);
        }

        public void AppendBalanceContractLineAndDiscount(Measurement measurement)
        {
            foreach (var line in measurement.Lines)
            {
                _contractService.Append(line);
            }

            foreach (var disc in measurement.Discounts)
            {
                _contractService.Append(disc);
            }
        }

        public void ActiveContractIfIsClosed(Measurement measurement)
        {
            var contract = _contractService.GetByKey(measurement.ContractId);

            if (contract.IsClosed())
            {
                _contractService.UpdateStatusActive(contract);
            }
        }

        #endregion

        #region Deduce Balance

        /// <summary>
        /// A measurement pending correction first has its values adjusted to the line balances,
        /// gets a price-guarantee additive, has its balances deducted and goes back to pending
        /// approval; any other measurement only has its balances deducted.
        /// </summary>
        public void DeduceDoc(Measurement doc)
        {
            if (doc.IsPendingCorrection())
            {
                CorrectMeasurementLines(doc);
                AddAdditiveFromPriceGuarantee(doc, MeasurementStatusEnum.PendingApproved);
                DeduceValue(doc);
                SetPending(doc);
            }
            else
            {
                DeduceValue(doc);
            }
        }

        /// <summary>
        /// Contract lines first, then contract discounts, then the contract's measured total is
        /// recomputed from the result.
        /// </summary>
        private void DeduceValue(Measurement doc)
        {
            DeuctedBalanceContractLine(doc);
            DeductBalanceDiscountContract(doc);
            _contractService.UpdateMeasurmentTotal(doc.ContractId.To<int>());
        }

        public void SetPending(Measurement doc)
        {
            doc.StatusEnum = MeasurementStatusEnum.PendingApproved;
        }

        /// <summary>
        /// For measured installment or recurrence lines, the installment is unlinked from the
        /// measurement and its document and set back to Open.
        /// </summary>
        public void ReopenInstallments(Measurement measurement)
        {
            foreach (var line in measurement.Lines)
            {
                if (line.BillingTypeEnum == BillingTypeEnum.Installment ||
                    line.BillingTypeEnum == BillingTypeEnum.Recurrence)
                {
                    if (line.IsMeasured())
                    {
                        var installment = _installmentRepository.GetByKey(line.InstallmentId);
                        installment.DocEntry = 0;
                        installment.MeasurementId = 0;
                        installment.InstallmentStatusEnum = InstallmentStatusEnum.Open;

                        _installmentRepository.Update(installment);
                    }
                }
            }
        }

        /// <summary>
        /// Each line's balance is checked and possibly corrected before its deduction; once all
        /// lines are deducted, the contract may be closed.
        /// </summary>
        private void DeuctedBalanceContractLine(Measurement doc)
        {
            foreach (MeasurementLine line in doc.Lines)
            {
                CheckifExistsEnoughBalance(line);
                Deducted(line);
            }

            UpdateStatusContractIfAmountFinalized(doc);
        }

        private void DeductBalanceDiscountContract(Measurement doc)
        {
            foreach (var disc in doc.Discounts.Where(c => c.ContractDiscountId != 0))
            {
                _contractService.CheckifExistsEnoughBalance(disc);
                _contractService.Deduct(disc);
            }
        }

        /// <summary>
        /// Only provider contracts flagged to close at zero balance are passed to
        /// CloseContractIfNotPending; the contract is reloaded before closing and then saved.
        /// </summary>
        private void UpdateStatusContractIfAmountFinalized(Measurement doc)
        {
            var contract = _contractService.GetByKey(doc.ContractId);

            if (contract.ContractTypeEnum == ContractTypeEnum.Provider)
            {
                if (contract.IsCloseWhenBalanceIsZero())
                {
                    var contractInDataBase = _contractService.GetByKey(doc.ContractId);
                    _contractService.CloseContractIfNotPending(contractInDataBase, false);
                    _contractService.Update(contractInDataBase, false);
                }
            }
        }

        /// <summary>
        /// Lines that are not measured add no balance row; otherwise the row takes the line's
        /// measured quantity and MeasurementTotal out of the contract line.
        /// </summary>
        public void Deducted(MeasurementLine pMeasurementLine)
        {
            if (!pMeasurementLine.IsMeasured())
            {
                return;
            }

            var balance = new ContractLineBalance();
            var contractLine = _contractLineRepository.GetByKey(pMeasurementLine.ContractLineId);

            SetBalanceReference(pMeasurementLine, balance);
            DeductedBalance(contractLine, balance, pMeasurementLine.GeMeasuredQuantity(),
                pMeasurementLine.MeasurementTotal);
        }

        /// <summary>
        /// The row points back to the measurement and the measurement line, so it must be built
        /// after both have ids. It is typed Billing when the contract line is billed and
        /// Measurement otherwise.
        /// </summary>
        public void SetBalanceReference(MeasurementLine pMeasurement, ContractLineBalance pBalance)
        {
            var contractLine = _contractLineRepository.GetByKey(pMeasurement.ContractLineId);

            pBalance.ContractLineId = pMeasurement.ContractLineId;
            pBalance.DateAdd = DateTime.Now;

            if (contractLine.IsToBilling())
            {
                pBalance.BaseTypeEnum = BalanceLineTypeEnum.Billing;
            }
            else
            {
                pBalance.BaseTypeEnum = BalanceLineTypeEnum.Measurement;
            }

            pBalance.BaseId = pMeasurement.MeasurementId;
            pBalance.BaseLineId = pMeasurement.Id;
        }

        public void SetContractBalance(MeasurementLine pMeasurement, Contract pBalance)
        {
            var contractLine = _contractLineRepository.GetByKey(pMeasurement.ContractLineId);
        }

        /// <summary>
        /// A deduction is always zero in and the given quantity and amount out.
        /// </summary>
        public void DeductedBalance(ContractLine pContractLine, ContractLineBalance pBalance, decimal pQuantity,
            decimal pAmount)
        {
            pBalance.QuantityIn = 0;
            pBalance.QuantityOut = pQuantity;
            pBalance.AmountIn = 0;
            pBalance.AmountOut = pAmount;

            UpdateBalance(pContractLine, pBalance);
        }

        /// <summary>
        /// For a contract pending approval the running balance is the incoming values alone;
        /// otherwise it continues from the line's last row. The result is written to the contract's
        /// Balance, stored as a new row and copied to the contract line.
        /// </summary>
        public void UpdateBalance(ContractLine pContractLine, ContractLineBalance pBalance)
        {
            var contract = _contractService.GetByKey(pContractLine.ContractId);

            if (contract.ContractStatusEnum == ContractStatusEnum.PendingApproval)
            {
                pBalance.Quantity = pBalance.QuantityIn;
                pBalance.Amount = pBalance.AmountIn;
            }
            else
            {
                SetQuantityAndAmount(pBalance);
            }

            contract.Balance = pBalance.Amount;
            _contractService.Update(contract, false);
            _contractLineBalanceRepository.Add(pBalance);

            UpdateContractLine(pContractLine, pBalance);
        }

        public void UpdateContractLine(ContractLine pContractLine, ContractLineBalance pBalance)
        {
            pContractLine.QuantityBalance = pBalance.Quantity;
            pContractLine.LineTotalBalance = pBalance.Amount;

            _contractLineRepository.Update(pContractLine);
        }

        /// <summary>
        /// Running balance = last row + in − out. Example: last amount 1000 and 250 out give 750.
        /// </summary>
        public void SetQuantityAndAmount(ContractLineBalance pBalance)
        {
            var lastBalance = GetLastByContractLine(pBalance.ContractLineId);

            pBalance.Quantity = lastBalance.Quantity + pBalance.QuantityIn - pBalance.QuantityOut;
            pBalance.Amount = lastBalance.Amount + pBalance.AmountIn - pBalance.AmountOut;
        }

        /// <summary>
        /// Compares the last stored quantity with the measured quantity rounded to 6 places; when
        /// the stock is lower, the contract service is asked to correct it. Example: 2.0000004
        /// measured is compared as 2.000000.
        /// </summary>
        public void CheckifExistsEnoughBalance(MeasurementLine pMeasurementLine)
        {
            var contractLineBalance =
                GetLastByContractLine(pMeasurementLine.ContractLineId);

            decimal quantity = pMeasurementLine.GeMeasuredQuantity();

            if (contractLineBalance.Quantity < Math.Round(quantity, 6))
            {
                _contractService.CorrectQuantity(contractLineBalance, pMeasurementLine, quantity);
            }
        }

        /// <summary>
        /// The latest row is the one with the highest Id; a line with no rows returns a new balance
        /// of zero quantity and amount, which is not saved.
        /// </summary>
        public ContractLineBalance GetLastByContractLine(int pContractLineId)
        {
            var balances = _contractLineBalanceRepository.GetAllByContractLineId(pContractLineId)
                .OrderBy(pC => pC.Id);

            if (balances.Any())
            {
                return balances.Last();
            }

            return new ContractLineBalance
            {
                Amount = 0,
                Quantity = 0
            };
        }

        #endregion

        #region Readjust

        /// <summary>
        /// When any line measures more than its contract line's remaining quantity on a
        /// price-guarantee basis, one readjust additive gets one line per such measurement line and
        /// is saved once. Example: 12 measured against a remaining 10 adds 2. Passing
        /// PendingCorrection turns both differences negative.
        /// </summary>
        public void AddAdditiveFromPriceGuarantee(Measurement doc,
            MeasurementStatusEnum msrStatus = MeasurementStatusEnum.PendingApproved)
        {
            int reverse = -1;

            if (IsNecessaryReadjustToPriceGuarantee(doc))
            {
                var additive = new ContractAdditive();
                var contract = _contractService.GetByKey(doc.ContractId);

                foreach (var line in doc.Lines)
                {
                    if (IsNecessaryReadjustToPriceGuarantee(line))
                    {
                        var contractLine = _contractLineRepository.GetByKey(line.ContractLineId);

                        var newContractLineQuantity = line.MeasurementValue - contractLine.QuantityBalance;
                        var newContractLineAmount = line.MeasurementTotal - contractLine.LineTotalBalance;

                        if (msrStatus.Equals(MeasurementStatusEnum.PendingCorrection))
                        {
                            newContractLineQuantity = newContractLineQuantity * reverse;
                            newContractLineAmount = newContractLineAmount * reverse;
                        }

                        CreateAdditiveWithPriceGuarantee(additive, contract,
                            contractLine, newContractLineQuantity,
                            newContractLineAmount
                        );
                    }
                }

                _contractAdditiveRepository.Add(additive);
            }
        }

        /// <summary>
        /// Each call sets the readjust type and contract data on the shared additive again, then
        /// adds one price-guarantee line whose quantity and value are the given differences and
        /// whose unit price is the contract line's.
        /// </summary>
        private void CreateAdditiveWithPriceGuarantee(ContractAdditive additive, Contract contract,
            ContractLine contractLine, decimal additiveQuantity, decimal additiveValue)
        {
            additive.TypeEnum = ContractAdditiveTypeEnum.Readjust;

            _contractService.FillByContract(additive, contract);

            additive.ContractAdditiveReadjustTypeEnum = ContractAdditiveReadjustTypeEnum.PriceGuarantee;

            var contractAdditiveLine = new ContractAdditiveLine
            {
                LineProcessTypeEnum = LineProcessTypeEnum.PriceGuarantee,
                WhsCode = contractLine.WhsCode,
                TypeEnum = ContractAdditiveTypeEnum.Service,
                BillingTypeEnum = contractLine.BillingTypeEnum,
                RecurrenceTypeEnum = contractLine.RecurrenceTypeEnum,
                SourceEnum = LineSourceNum.Additive
            };

            _contractAdditiveService.FillByContractLine(contractAdditiveLine, contractLine);

            // The percentage is asked of the additive service, given the new balance (remaining
            // balance plus the additive value) and the current remaining balance.
            var additivePercent =
                _contractAdditiveService.CalcPercentValue(additiveValue + contractLine.LineTotalBalance,
                    contractLine.LineTotalBalance);

            contractAdditiveLine.AdditivePercent = additivePercent;
            contractAdditiveLine.AdditiveQuantity = additiveQuantity;
            contractAdditiveLine.AdditivePriceUnit = contractLine.PriceUnit;
            contractAdditiveLine.AdditiveLineTotal = additiveValue;

            contractAdditiveLine.AdditiveNewQuantityBalance = additiveQuantity;
            contractAdditiveLine.AdditiveNewTotalBalance = additiveValue;

            AddUserFieldsInContractLine(contractLine, contractAdditiveLine);

            additive.Lines.Add(contractAdditiveLine);
        }

        private void AddUserFieldsInContractLine(ContractLine contractLine,
            ContractAdditiveLine additiveLine)
        {
        }

        public bool IsNecessaryReadjustToPriceGuarantee(Measurement doc)
        {
            return doc.Lines.Any(c => IsNecessaryReadjustToPriceGuarantee(c));
        }

        /// <summary>
        /// Only price-guarantee lines can need a readjust, and only when their measured value is
        /// greater than the contract line's remaining quantity as stored.
        /// </summary>
        public bool IsNecessaryReadjustToPriceGuarantee(MeasurementLine measurementLine)
        {
            if (!measurementLine.IsPriceGuarantee())
            {
                return false;
            }

            var contractLine =
                _contractLineRepository.GetByKey(measurementLine.ContractLineId);

            return measurementLine.MeasurementValue >
                   contractLine.QuantityBalance;
        }

        public void CorrectMeasurementLines(Measurement doc)
        {
            foreach (var line in doc.Lines)
            {
                CorrectMeasurementValue(line);
            }
        }

        /// <summary>
        /// When the measured value passes the line balance by no more than the
        /// ValueToConsiderLowOfDecimalBalance setting, it is lowered to the balance and the old
        /// value is kept. Lines that are neither price guarantee nor billed by calculation must
        /// still have their resulting total within balance plus that margin. Example: balance 100
        /// and margin 0.05 turn 100.03 into 100.
        /// </summary>
        public void CorrectMeasurementValue(MeasurementLine line)
        {
            var setting = _settingRepository.GetSetting();

            if (line.LineTotalBalance < line.MeasurementValue)
            {
                var corretionValue = setting.ValueToConsiderLowOfDecimalBalance;

                if (line.LineTotalBalance + corretionValue >= line.MeasurementValue)
                {
                    line.ValueBeforeCorrection = line.MeasurementValue;
                    line.MeasurementValue = line.LineTotalBalance;
                    line.Corrected = true;
                }

                if (!line.IsPriceGuarantee() && !line.IsBillingByCalculation())
                {
                    var measurementTotal = line.GetMeasurementTotal(line.MeasurementValue);

                    if (line.LineTotalBalance + corretionValue < measurementTotal)
                    {
                        throw new NotEnoughBalanceLineException();
                    }
                }
            }
        }

        #endregion

        #region Totals

        /// <summary>
        /// Rebuilds every header total from the lines and discounts in a fixed chain: each step
        /// reads what the previous one wrote. DownPaymentTotal is not reset here and keeps the
        /// value copied from the request.
        /// </summary>
        public void RefreshTotal(Measurement measurement)
        {
            decimal auxTaxTotal = 0;

            measurement.DocTotal = measurement.DiscTotal = measurement.DiscTotalNotDeduced = measurement.TaxTotal =
                measurement.GuaranteeTotal = new decimal(0.0);

            if (measurement.Lines.Any())
            {
                foreach (MeasurementLine line in measurement.Lines)
                {
                    {
                        // A line that carries its own discount adds its total less that discount;
                        // other lines add their full total and have a discount apportioned below.
                        measurement.DocTotal +=
                            line.UseDiscountLine
                                ? line.MeasurementTotal - line.Discount
                                : line.MeasurementTotal;

                        measurement.GuaranteeTotal +=
                            line.GuaranteeTotal.IsNullOrZero() ? 0.0M : line.GuaranteeTotal;

                        auxTaxTotal += line.TaxBase.IsNullOrZero() ? 0.0M : line.TaxBase;
                    }
                }
            }

            // Order of the chain: discount totals need DocTotal, the apportioned line discounts
            // need DiscTotal, the calculation base needs the line discounts, and provision and tax
            // base both read TaxCalcBase.
            RefreshDiscTotal(measurement);
            RefreshApportionmentDiscountLine(measurement);
            RefreshBaseCalcLine(measurement);
            RefreshValueProvision(measurement);
            RefreshTaxBase(measurement);
            SetTaxAmount(measurement);

            // Withholding taxes in category "P" are not subtracted; with no lines, TaxTotal keeps
            // the zero set above.
            if (measurement.Lines.Any())
            {
                measurement.TaxTotal = measurement.Taxes
                    .Where(taxe => taxe.Category != "P")
                    .Sum(taxe => taxe.TaxSum);
            }

            // Rounded to cents away from zero. Example: DocTotal 1000, discounts 50, taxes 30,
            // guarantee 50 and down payments 100 give 770.
            measurement.PayTotal = Decimal.Round((measurement.DocTotal -
                measurement.DiscTotal - measurement.TaxTotal - measurement.GuaranteeTotal -
                                                            measurement.DownPaymentTotal
            ), 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Regroups the header taxes by code and writes each group's summed TaxBase and TaxSum onto
        /// the first tax with that code. When the list holds one tax per code, as
        /// FillAddingMeasurementTax leaves it, each sum is the tax's own value.
        /// </summary>
        private void SetTaxAmount(Measurement measurement)
        {
            foreach (var lineTaxGrouped in measurement.Taxes.GroupBy
                (c => c.WtCode).ToList())
            {
                var tax = measurement.Taxes.FirstOrDefault(c => c.WtCode == lineTaxGrouped.Key);

                if (tax == null)
                {
                    foreach (var newTax in lineTaxGrouped)
                        _measurementTaxRepository.Add(newTax);
                }

                tax.TaxBase = lineTaxGrouped.Sum(c => c.TaxBase);
                tax.TaxSum = lineTaxGrouped.Sum(c => c.TaxSum);
            }
        }

        /// <summary>
        /// Collects the taxes of all given lines into one flat list, in line order.
        /// </summary>
        private static List<MeasurementLineTax> GetTaxLine(List<MeasurementLine> validLines)
        {
            var taxLines = new List<MeasurementLineTax>();

            foreach (var measurementLine in validLines)
            {
                taxLines.AddRange(measurementLine.Taxes);
            }

            return taxLines;
        }

        /// <summary>
        /// Every discount gets the current DocTotal before anything else. With no discounts the
        /// method returns early, so DiscTotal stays zero and DiscPrcnt keeps whatever it held.
        /// </summary>
        private void RefreshDiscTotal(Measurement measurement)
        {
            measurement.Discounts.ForEach(c => c.DocTotal = measurement.DocTotal);

            if (!measurement.Discounts.Any())
                return;

            measurement.DiscTotal = measurement.Discounts.Sum(c => c.DiscTotal);

            // DiscTotalNotDeduced sums only the discounts flagged NotDeduce; it is still part of
            // DiscTotal.
            measurement.DiscTotalNotDeduced = measurement.Discounts.Where(c => c.NotDeduce).Sum(c => c.DiscTotal);

            RefreshDiscPrcnt(measurement);
        }

        /// <summary>
        /// Example: discounts of 50 on a DocTotal of 1000 give 5; a zero DocTotal gives 0 instead
        /// of dividing.
        /// </summary>
        public void RefreshDiscPrcnt(Measurement measurement)
        {
            var UN = 100;
            measurement.DiscPrcnt = (measurement.DocTotal == 0.0M) ? 0M : (measurement.DiscTotal / measurement.DocTotal) * UN;
        }

        /// <summary>
        /// Lines without their own discount receive a share of the deductible discount in
        /// proportion to their total, rounded to cents. Example: DiscTotal 60, not-deduced 10 and
        /// DocTotal 1000 give a line of 400 a discount of 20. A zero DocTotal is replaced by 1 so
        /// the division cannot fail.
        /// </summary>
        private void RefreshApportionmentDiscountLine(Measurement measurement)
        {
            int DontOverrideDocTotal = 1;
            
            foreach (MeasurementLine line in measurement.Lines)
            {
                if (!line.UseDiscountLine)
                {
                    decimal DiscOverridenValue;
                    var DiscountTotal = measurement.DiscTotal - measurement.DiscTotalNotDeduced;
                    var docTotal = measurement.DocTotal == (decimal) 0.0 ? DontOverrideDocTotal : measurement.DocTotal;
                    var participationPersent = DiscountTotal / docTotal;
                    var overridenDiscountValue = participationPersent * line.MeasurementTotal;

                    DiscOverridenValue = overridenDiscountValue.To<decimal>();

                    line.Discount = Math.Round(DiscOverridenValue, 2);
                }
            }
        }

        /// <summary>
        /// A missing guarantee becomes zero, then the calculation base is the total less discount
        /// and guarantee, kept to 6 places. Example: 400 − 20 − 20 gives 360.
        /// </summary>
        private void RefreshBaseCalcLine(Measurement measurement)
        {
            foreach (var line in measurement.Lines)
            {
                if (line.GuaranteeTotal.IsZeroOrNull())
                {
                    line.GuaranteeTotal = 0m;
                }

                line.TaxCalcBase = Math.Round((line.MeasurementTotal - line.Discount -
                                                        line.GuaranteeTotal), 6);
            }
        }

        /// <summary>
        /// The provision is the sum of the lines' calculation bases, so RefreshBaseCalcLine must
        /// run first.
        /// </summary>
        private void RefreshValueProvision(Measurement measurement)
        {
            measurement.ValueProvision = measurement.Lines.Sum(c => c.TaxCalcBase);
        }

        /// <summary>
        /// Example: a calculation base of 360 with a TaxRate of 5 gives a line TaxBase of 18.
        /// </summary>
        private void RefreshTaxBase(Measurement measurement)
        {
            foreach (var line in measurement.Lines)
            {
                line.TaxBase = Math.Round(line.TaxCalcBase * (line.TaxRate / 100), 6);
                RefreshTaxTotal(line);
            }
        }

        /// <summary>
        /// A line tax with a zero base or calculation base takes the line's value, while nonzero
        /// values are kept. TaxSum is not recalculated here; the line's TaxTotal sums it over the
        /// taxes that are not payment category.
        /// </summary>
        public void RefreshTaxTotal(MeasurementLine measurementLine)
        {
            foreach (var measureTax in measurementLine.Taxes)
            {
                measureTax.TaxBase = 0M.Equals(measureTax.TaxBase)
                    ? measurementLine.TaxBase
                    : measureTax.TaxBase;

                measureTax.TaxCalcBase = 0M.Equals(measureTax.TaxCalcBase)
                    ? measurementLine.TaxCalcBase
                    : measureTax.TaxCalcBase;
            }

            measurementLine.TaxTotal = measurementLine.Taxes.Where((MeasurementLineTax c) => !IsPaymentCategory(c))
                .Sum(c => c.TaxSum);
        }

        /// <summary>
        /// A tax's own category decides when it has one; the comparison with "P" is exact and
        /// case-sensitive. With no category, the withholding tax with the same code is looked up.
        /// </summary>
        public bool IsPaymentCategory(MeasurementLineTax measurementLineTax)
        {
            if (string.IsNullOrEmpty(measurementLineTax.Category))
            {
                return IsCategoryIsPayment(measurementLineTax);
            }

            return measurementLineTax.Category.Equals("P");
        }

        /// <summary>
        /// A blank code, or a code with no withholding tax found, counts as not payment category.
        /// </summary>
        private bool IsCategoryIsPayment(MeasurementLineTax measurementLineTax)
        {
            if (string.IsNullOrEmpty(measurementLineTax.WtCode) ||
                string.IsNullOrWhiteSpace(measurementLineTax.WtCode))
            {
                return false;
            }

            return (_withholdingTaxRepository.GetByCode(measurementLineTax.WtCode))?.Category == "P";
        }

        #endregion


        /// <summary>
        /// Quantity is the line total divided by the unit price, and the total is rebuilt from that
        /// quantity. Example: 250 at 100 gives 2.5 and 250. A unit price of zero makes the decimal
        /// division throw DivideByZeroException.
        /// </summary>
        public void FillByMsrLineAndContractLineItem(MeasurementLineItem measurementLineItem,
            MeasurementLine measurementLine, ContractLineItem item)
        {
            measurementLineItem.MeasurementLineId = measurementLine.Id;
            measurementLineItem.ContractLineItemId = item.Id;
            measurementLineItem.Sequence = item.Sequence;
            measurementLineItem.Description = item.Description;
            measurementLineItem.MeasureUnitId = item.MeasureUnitId;
            measurementLineItem.PriceUnit = item.PriceUnit;
            measurementLineItem.DaysForDelivery = item.DaysForDelivery;
            measurementLineItem.ItemCode = item.ItemCode;
            measurementLineItem.ItemName = item.ItemName;
            measurementLineItem.Quantity = measurementLine.MeasurementTotal / item.PriceUnit;
            measurementLineItem.Total = measurementLineItem.Quantity * measurementLineItem.PriceUnit;
        }

        /// <summary>
        /// Uses the contract item's own quantity instead of deriving one from a measurement total.
        /// </summary>
        public void FillByContractLineItem(MeasurementLineItem measurementLineItem, ContractLineItem item)
        {
            measurementLineItem.ContractLineItemId = item.Id;
            measurementLineItem.Sequence = item.Sequence;
            measurementLineItem.Description = item.Description;
            measurementLineItem.MeasureUnitId = item.MeasureUnitId;
            measurementLineItem.PriceUnit = item.PriceUnit;
            measurementLineItem.DaysForDelivery = item.DaysForDelivery;
            measurementLineItem.ItemCode = item.ItemCode;
            measurementLineItem.ItemName = item.ItemName;
            measurementLineItem.Quantity = item.Quantity;
            measurementLineItem.Total = measurementLineItem.Quantity * measurementLineItem.PriceUnit;
        }

        public List<Measurement> GetByContractId(int contractId)
        {
            return _measurementRepository.GetByContractId(contractId);
        }

        public List<Measurement> GetByContractIdWithPagination(int contractId, int skip)
        {
            return _measurementRepository.GetByContractIdWithPagination(contractId, skip);
        }

        public List<MeasurementStatus> GetMeasurementStatus()
        {
            return _measurementRepository.GetMeasurementStatus();
        }

        public List<MeasurementStatusViewModel> GetGroupingStatus()
        {
            return _measurementRepository.GetGroupingStatus();
        }

        public List<MeasurementStatusViewModel> GetGroupingStatusByContractId(int contractId)
        {
            return _measurementRepository.GetGroupingStatusByContractId(contractId);
        }

        public List<MeasurementPurchaseStatusViewModel> GetGroupingPurchaseStatusByContractId(int contractId)
        {
            return _measurementRepository.GetGroupingPurchaseStatusByContractId(contractId);
        }

        public List<MeasurementPurchaseStatusViewModel> GetGroupingPurchaseStatus()
        {
            return _measurementRepository.GetGroupingPurchaseStatus();
        }

        /// <summary>
        /// Returns true at the first measurement of the contract that is pending approval, pending
        /// correction or approved; a contract with no measurements gives false.
        /// </summary>
        public bool CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(int contractId)
        {
            foreach (Measurement measurement in _measurementRepository.GetByContractId(contractId))
            {
                var measurementStatusId = measurement.StatusId;
                if ((measurementStatusId == (int) MeasurementStatusEnum.PendingApproved) ||
                    (measurementStatusId == (int) MeasurementStatusEnum.PendingCorrection) ||
                    (measurementStatusId == (int) MeasurementStatusEnum.Approved))
                {
                    return true;
                }
            }

            return false;
        }

        public bool ExistDefaultReasonLinkedToContractMeasurement(int defaultReasonId)
        {
            return _measurementRepository.ExistDefaultReasonLinkedToContractMeasurement(defaultReasonId);
        }

        /// <summary>
        /// Every restriction is reported by an exception, checked in order: pending additive,
        /// measurement pending correction, inactive contract, no released line. Reaching the end
        /// returns false, meaning no restriction.
        /// </summary>
        public bool ChecaSeExisteRestricaoParaLancarNovaMedicaoDoContrato(int contractId)
        {
            var contract = _contractService.GetByKey(contractId);

            CheckIfExistPendingAdditive(contract);
            CheckIfExistCorrectionPendingMeasurement(contract);

            if (contract.IsActived() == false)
            {
                throw new Exception(string.Format("O contrato {0} não está ativo.", contractId));
            }

            if (contract.Lines.Any(c => c.IsLiberated()) == false)
            {
                throw new Exception(string.Format("Não há item liberado para o contrato {0}.", contractId));
            }


            return false;
        }

        public int GetAllPagesToPaginationByContractId(int contractId)
        {
            return _measurementRepository.GetAllPagesToPaginationByContractId(contractId);
        }

        public int GetAllMeasurementsPages()
        {
            return _measurementRepository.GetAllPagesToPagination();
        }

        public List<Measurement> GetMeasurementWithSelectedContractByIdOrSequence(int contractId, int value, int skip)
        {
            return _measurementRepository.GetMeasurementWithSelectedContractByIdOrSequence(contractId, value, skip);
        }

        public List<Measurement> GetByIdOrSequence(int value, int skip)
        {
            return _measurementRepository.GetByIdOrSequence(value, skip);
        }

        public List<Measurement> GetByStatusWithPagination(List<int> status, int skip, int? contractId)
        {
            return _measurementRepository.GetByStatusWithPagination(status, skip, contractId);
        }

        public List<Measurement> GetByPurchaseStatusWithPagination(List<int> status, int skip, int? contractId)
        {
            return _measurementRepository.GetByPurchaseStatusWithPagination(status, skip, contractId);
        }

        public List<Measurement> GetAllMeasurementsByStatusAndPurchaseStatus(List<int> status,
            List<int> purchaseStatus, int skip, int? contractId)
        {
            return _measurementRepository.GetAllMeasurementsByStatusAndPurchaseStatus(status, purchaseStatus, skip,
                contractId);
        }

        public int GetAllMeasurementPagesBySelectedStatus(List<int> status, int? contractId)
        {
            return _measurementRepository.GetAllMeasurementPagesBySelectedStatus(status, contractId);
        }

        public int GetAllMeasurementPagesBySelectedPurchaseStatus(List<int> status, int? contractId)
        {
            return _measurementRepository.GetAllMeasurementPagesBySelectedPurchaseStatus(status, contractId);
        }

        public int GetAllMeasurementPagesBySelectedStatusAndPurchaseStatus(List<int> status, List<int> purchaseStatus,
            int? contractId)
        {
            return _measurementRepository.GetAllMeasurementPagesBySelectedStatusAndPurchaseStatus(status,
                purchaseStatus, contractId);
        }

        private void CheckIfExistPendingAdditive(Contract contract)
        {
            if (_contractAdditiveRepository.ExistAdditivePendingApproval(contract.Id))
            {
                throw new Exception(
                    "Não pode haver aditivo pendente!\n" +
                    "Cancele ou aprove antes de inserir uma nova medição");
            }
        }

        private void CheckIfExistCorrectionPendingMeasurement(Contract contract)
        {
            if (_measurementRepository.IsExistCorrectionPendingMeasurement(contract.Id))
            {
                throw new Exception(
                    "Existe medição pedente de correção!\n" +
                    "Por favor, corrija antes de realizar esta operação.");
            }
        }

        public bool HasMsrBillingAllowedWithAllowBillingByC1(int contractId)
        {
            return _measurementRepository.HasMsrBillingAllowedWithAllowBillingByC1(contractId);
        }

        public void FillMeasurementByContractHeaderInfo(Measurement measurement, Contract contract)
        {
            measurement.ContractTypeEnum = contract.ContractTypeEnum;
            measurement.ContractId = contract.Id;
            measurement.CardName = contract.CardName;
            measurement.CardCode = contract.CardCode;
            measurement.CompanyId = contract.CompanyId;
            measurement.Currency = contract.Currency;
            measurement.GroupNum = contract.GroupNum;
            measurement.PaymentMethod = contract.PaymentMethod;
        }

        public void SetReferenceInitialAndFinal(Measurement measurement, DateTime? referenceDateInitial,
            DateTime? referenceDateFinal)
        {
            // A null date compares as false, so a missing or minimum value leaves the stored
            // reference date unchanged; otherwise only the date part is kept.
            if (referenceDateInitial > DateTime.MinValue)
            {
                measurement.ReferenceDateInitial = referenceDateInitial.Value.Date;
            }

            if (referenceDateFinal > DateTime.MinValue)
            {
                measurement.ReferenceDateFinal = referenceDateFinal.Value.Date;
            }
        }

        /// <summary>
        /// Saves only the header and its lines, then deducts balances; it opens no transaction of
        /// its own, sends nothing for approval, and leaves installments untouched.
        /// </summary>
        public void AddMeasurementByAllowBilling(Measurement measurement, Contract contract)
        {
            _measurementRepository.Add(measurement);

            foreach (var line in measurement.Lines)
            {
                line.MeasurementId = measurement.Id;
                AddMeasurementLine(line);
            }

            DeduceDoc(measurement);
        }

        /// <summary>
        /// Adjusts line values to balance before prorating discounts, so the proration sees the
        /// corrected values. Lines with a zero total are allowed only for sales-report calculation
        /// or when the contract has guaranteed calculation. A sequence number is then assigned
        /// before the partner, date and document checks.
        /// </summary>
        public void CalculateAndValidateMeasurement(Measurement measurement, Setting setting, Contract contract)
        {
            CorrectMeasurementLines(measurement);
            measurement.CalcDiscProratedMsrInLine();

            if (measurement.Lines.Any(c => 0M == c.MeasurementTotal && !c.IsCalculationSaleReport()))
            {
                if (!IsGuaranteedCalculation(measurement.ContractId))
                    throw new Exception("Existe linha sem valor de medição. Informe o valor da medição na linha ou remova a mesma.");
            }

            SetSequenceNumber(measurement);

            CheckIfIsAllowChangePartner(measurement, contract);
            CheckContractAddConclusionDate(contract, measurement);
            CheckIfNeedDocument(measurement, contract);
            CheckDocuments(contract, measurement);
            measurement.Validate();
        }

        public bool IsGuaranteedCalculation(int contractId)
        {
            return _measurementRepository.IsGuaranteedCalculation(contractId);
        }

        #region Measurement Payment Provisioning

        /// <summary>
        /// Throws if the measurement is already provisioned or not approved, or if it has a
        /// purchase order and CheckApprovalPurchaseOrder returns true.
        /// </summary>
        public void AssertImpeditiveValidationForProvision(Measurement measurement)
        {
            if (measurement.IsProvisioningPayment())
            {
                throw new Exception("A Medição já foi provisionada");
            }

            if (!measurement.IsApproved())
            {
                throw new Exception("Apenas medições com status [Aprovada] podem ser provisionadas.");
            }

            if (measurement.PurchaseOrderId > 0)
            {
                if (measurement.CheckApprovalPurchaseOrder())
                {
                    throw new Exception("Pedido de compra vinculado a medição não está aprovado.");
                }
            }
        }

        /// <summary>
        /// The classification check runs only when access is restricted by classification; the
        /// contract's classification is then checked for the user.
        /// </summary>
        public void ValidClassificationUser(int contractId, string userName)
        {
            if (_classificationService.GetClassificationUserRestrictAccess()
                .RestrictMeasurementByClassification)
            {
                int classificationId =
                    _classificationService.GetClassificationIdByContractId(contractId);

                _classificationService.ValidateClassificationUser(classificationId,
                    userName, "medições");
            }
        }

        /// <summary>
        /// Provisions the measurement named by U_MeasureId. Consumer contracts are rejected, then
        /// the status and classification rules apply, and only after that is the purchase invoice
        /// created. The same invoice object is returned with the DocEntry that creation gave back.
        /// </summary>
        public PurchaseInvoice PaymentMeasurementProvisioning(PurchaseInvoice purchaseInvoice,
            string userName)
        {
            if (purchaseInvoice == null)
            {
                throw new Exception("Por favor, selecione uma medição");
            }

            Measurement measurement =
                _measurementRepository.GetByKey((int) purchaseInvoice.U_MeasureId);

            if (measurement.IsNull())
            {
                throw new Exception(
                    MessageService.Message(MessageSystem.MeasurementNotFound));
            }

            Contract contract = _contractService.GetByContractId(measurement.ContractId);

            if (contract.IsConstumerContract())
            {
                throw new Exception(
                    "Apenas medições de contratos com fornecedores podem ser provisionadas.");
            }

            AssertImpeditiveValidationForProvision(measurement);

            ValidClassificationUser(contract.Id, userName);

            var Insert_PI_On_Sbo =
                _purchaseInvoiceService.Add(purchaseInvoice, userName);

            purchaseInvoice.DocEntry = Insert_PI_On_Sbo;

            return purchaseInvoice;
        }

        #endregion

        /// <summary>
        /// Replaces the measurement's temporary user fields with the stored header values,
        /// converted row by row by ContractService.ToUserFieldDoc.
        /// </summary>
        public void FillUserFieldsWithValueTempInMeasurement(Measurement measurement, eYesNo existOnSap)
        {
            List<UserFieldD> UserFieldsList = GetUserFieldsWithValueFromMeasurement(measurement.Id, existOnSap);
            measurement.UserFieldsTemp.Clear();
            // The measurement keeps its user fields as the UserFieldsDoc rows of the same definitions.
            measurement.UserFieldsTemp.AddRange(UserFieldsList.Select(ContractOne.Business.Contracts.ContractService.ToUserFieldDoc));
        }

        /// <summary>
        /// Queries the header user fields of the measurement by its Id; Undefined leaves out the
        /// existence filter, while Yes and No pass it as true or false.
        /// </summary>
        public List<UserFieldD> GetUserFieldsWithValueFromMeasurement(int measurementId, eYesNo existOnSap)
        {
            IUserFieldDWithValueParamsBuilder params_builder = new UserFieldDWithValueParams.UserFieldDWithValueParamsBuilder();

            params_builder.SetKeyFieldName("Id")
                .SetKeyValue(measurementId)
                .SetPlace(ApprovalPlaceEnum.Measurement)
                .SetLineType(UserFieldDocumentLineTypeEnum.Header);

            if (existOnSap != eYesNo.Undefined)
            {
                return _userFieldDService.GetUserFieldsWithValue(params_builder.Build(), existOnSap == eYesNo.Yes);
            }

            return _userFieldDService.GetUserFieldsWithValue(params_builder.Build());
        }

        /// <summary>
        /// Compares against the status stored in the database, not the one on any object in memory.
        /// </summary>
        public bool IsMeasurementStatus(int measurementId, MeasurementStatusEnum status)
        {
            int status_in_db = _measurementRepository.GetStatus(measurementId);

            return (int) status == status_in_db;
        }
    }
}
