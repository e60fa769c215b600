/*
 * Manages contract additives: it copies a contract and its lines into additive records and turns
 * additive lines back into contract lines. It also files a date-conclusion additive for approval,
 * and closes or tags linked SAP Business One sales or purchase documents once an additive takes
 * effect. Most methods pass through the injected repositories and the SBO document service.
 * AddAdditiveDateConclusion is the longest path: it validates input, loads the contract, snapshots
 * it through CreateAdditiveCopyContract and FillByContract, then saves the additive, its date
 * record, documents and attachments in one transaction and sends the additive to the approval
 * flow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Contracts;
using ContractOne.Domain;
using ContractOne.Domain.Business_Approvals.ApprovalFlowServices;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Services.Approvals.Documents;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Domain.Sbo;
using ContractOne.Common.Verifications;
using ContractOne.Infra.Archives;
using Microsoft.Extensions.DependencyInjection;
using SAPbobsCOM;
using IContractService = ContractOne.Domain.Services.Contracts.IContractService;

namespace ContractOne.Business.Contracts
{
    public class ContractAdditiveService : IContractAdditiveService
    {
        /// <summary>
        /// Approval services are resolved from this provider inside SendDocToApproval, at the
        /// moment of the call, and not through the constructor.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        private readonly IContractService _contractService;
        private readonly IContractSboService _contractSboService;
        private readonly IContractAdditiveRepository _contractAdditiveRepository;
        private readonly IInstallmentRepository _installmentRepository;
        private readonly IContractAdditiveLineRepository _contractAdditiveLineRepository;
        private readonly IContractAdditiveMultipleAdjustmentRepository _contractAdditiveMultipleAdjustmentRepository;
        private readonly IContractAdditiveDateConclusionRepository _repositoryDateConclusion;

        /// <summary>
        /// The SBO company connection, passed to every SetContractIdInDocSbo call that takes an
        /// ObjectType.
        /// </summary>
        private SboCompany _sboCompany;

        private readonly IConnectionControl _connectionControl;

        private readonly IContractAdditiveDocumentAttachRepository _contractAdditiveDocumentAttachRepository;
        private readonly IArchiveRepository _archiveRepository;
        private readonly IContractAdditiveDocumentRepository _contractAdditiveDocumentRepository;

        public ContractAdditiveService(IContractService contractService,
                                       IContractSboService contractSboService,
                                       IContractAdditiveRepository contractAdditiveRepository,
                                       IInstallmentRepository installmentRepository,
                                       IContractAdditiveLineRepository contractAdditiveLineRepository,
                                       IContractAdditiveMultipleAdjustmentRepository contractAdditiveMultipleAdjustmentRepository,
                                       IContractAdditiveDateConclusionRepository repositoryDateConclusion,
                                       SboCompany sboCompany,
                                       IConnectionControl connectionControl,
                                       IContractAdditiveDocumentAttachRepository contractAdditiveDocumentAttachRepository,
                                       IArchiveRepository archiveRepository,
                                       IContractAdditiveDocumentRepository contractAdditiveDocumentRepository,
                                       IServiceProvider serviceProvider)
        {
            _contractService = contractService;
            _contractSboService = contractSboService;
            _contractAdditiveRepository = contractAdditiveRepository;
            _installmentRepository = installmentRepository;
            _contractAdditiveLineRepository = contractAdditiveLineRepository;
            _contractAdditiveMultipleAdjustmentRepository = contractAdditiveMultipleAdjustmentRepository;
            _repositoryDateConclusion = repositoryDateConclusion;
            _sboCompany = sboCompany;
            _connectionControl = connectionControl;
            _contractAdditiveDocumentAttachRepository = contractAdditiveDocumentAttachRepository;
            _archiveRepository = archiveRepository;
            _contractAdditiveDocumentRepository = contractAdditiveDocumentRepository;
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Copies the fields of an existing contract line into an additive line so the additive
        /// starts from the line's current state. ContractAdditiveFatherId gets the contract line's
        /// ContractAdditiveId. Id and TypeEnum are not set here, and the source, type and Additive*
        /// snapshot fields are left to the caller, as CreateAdditiveCopyContract shows.
        /// </summary>
        public void FillByContractLine(ContractAdditiveLine contractAddiviteline, ContractLine pContractLine)
        {
            contractAddiviteline.ContractLineId = pContractLine.Id;
            contractAddiviteline.ContractAdditiveFatherId = pContractLine.ContractAdditiveId;
            contractAddiviteline.ItemCode = pContractLine.ItemCode;
            contractAddiviteline.ItemName = pContractLine.ItemName;
            contractAddiviteline.MeasureUnitId = pContractLine.MeasureUnitId;
            contractAddiviteline.MeasurementById = pContractLine.MeasurementById;
            contractAddiviteline.UsageId = pContractLine.UsageId;
            contractAddiviteline.TaxRate = pContractLine.TaxRate;
            contractAddiviteline.Quantity = pContractLine.Quantity;
            contractAddiviteline.PriceUnit = pContractLine.PriceUnit;
            contractAddiviteline.LineTotal = pContractLine.LineTotal;
            contractAddiviteline.BillingTypeEnum = pContractLine.BillingTypeEnum;
            contractAddiviteline.RecurrenceTypeEnum = pContractLine.RecurrenceTypeEnum;
            contractAddiviteline.OcrCode = pContractLine.OcrCode;
            contractAddiviteline.OcrCode2 = pContractLine.OcrCode2;
            contractAddiviteline.OcrCode3 = pContractLine.OcrCode3;
            contractAddiviteline.OcrCode4 = pContractLine.OcrCode4;
            contractAddiviteline.OcrCode5 = pContractLine.OcrCode5;
            contractAddiviteline.ContractId = pContractLine.ContractId;
            contractAddiviteline.SourceEnum = pContractLine.SourceEnum;
            contractAddiviteline.SlpCode = pContractLine.SlpCode;
            contractAddiviteline.PrjCode = pContractLine.PrjCode;
            contractAddiviteline.WhsCode = pContractLine.WhsCode;
            contractAddiviteline.FinancialIndexId = pContractLine.FinancialIndexId;
            contractAddiviteline.QuantityBalance = pContractLine.QuantityBalance;
            contractAddiviteline.LineTotalBalance = pContractLine.LineTotalBalance;
        }

        /// <summary>
        /// Returns the percent change from oldValue to newValue. For example, old 100 and new 110
        /// gives (1.1 - 1) * 100 = 10, and new 50 gives -50. A zero oldValue returns 0 so the
        /// division never runs.
        /// </summary>
        public decimal CalcPercentValue(decimal newValue, decimal oldValue)
        {
            if (oldValue == decimal.Zero)
            {
                return decimal.Zero;
            }
            else
            {
                return ((newValue / oldValue) - 1) * 100;
            }
        }

        /// <summary>
        /// Builds a new, unsaved ContractLine from an additive line. The line is marked as coming
        /// from an additive and points back to the additive line through ContractAdditiveLineId and
        /// ContractLineRefId.
        /// </summary>
        public ContractLine CreateContractLineFromAdditiveLine(ContractAdditiveLine line)
        {
            var contractLine = new ContractLine
            {
                ContractAdditiveLineId = line.Id,
                ContractId = line.ContractId,
                ItemCode = line.ItemCode,
                ItemName = line.ItemName,
                Quantity = line.Quantity,
                PriceUnit = line.PriceUnit,
                SourceEnum = LineSourceNum.Additive,
                ContractAdditiveId = line.ContractAdditiveId,
                TaxRate = line.TaxRate,
                UsageId = line.UsageId,
                MeasureUnitId = line.MeasureUnitId,
                OcrCode = line.OcrCode,
                OcrCode2 = line.OcrCode2,
                OcrCode3 = line.OcrCode3,
                OcrCode4 = line.OcrCode4,
                OcrCode5 = line.OcrCode5,
                WhsCode = line.WhsCode
            };

            // PrjCode is copied only when the additive line has one, so an empty value keeps the
            // contract line's default.
            if (!Verify.IsNullOrEmpty(line.PrjCode)) { contractLine.PrjCode = line.PrjCode; }

            contractLine.SlpCode = line.SlpCode;
            // A null or DateTime.MinValue due date counts as unset and leaves DueDateBase at its
            // default.
            if (line.DueDate != null && line.DueDate != DateTime.MinValue)
            {
                contractLine.DueDateBase = line.DueDate.Value;
            }

            contractLine.BillingTypeEnum = line.BillingTypeEnum;
            contractLine.RecurrenceTypeEnum = line.RecurrenceTypeEnum;
            contractLine.MeasurementById = line.MeasurementById;
            // DateTime.MinValue is turned into null, so an empty birthday date is stored as
            // missing and not as year 1.
            contractLine.BirthdayDate = line.BirthdayDate == null || line.BirthdayDate == DateTime.MinValue ? null : line.BirthdayDate;
            contractLine.FinancialIndexId = line.FinancialIndexId;
            contractLine.Readjusted = false;
            contractLine.QuotationLineNum = line.QuotationLineNum;
            contractLine.Segment = line.Segment;
            // The additive line keeps these flags as numbers. Any nonzero value becomes true here,
            // for example 1 or 2 both give true and 0 gives false.
            contractLine.ByParticipation = line.ByParticipation != 0;
            contractLine.ParticipationPercent = line.ParticipationPercent;
            contractLine.LineProcessType = line.LineProcessType;
            contractLine.ReadjustmentValueType = line.ReadjustmentValueType;
            contractLine.UseListItems = line.UseListItems;
            contractLine.ContractLineRefId = line.AdditiveLineRefId;
            contractLine.CalculationTypeEnum = line.CalculationTypeEnum;
            if (!DateTime.MinValue.Equals(line.ReferenceDate))
            {
                contractLine.ReferenceDate = line.ReferenceDate;
            }
            contractLine.Guaranteed = line.Guaranteed != 0;
            contractLine.GuaranteedSeq = line.GuaranteedSeq;
            contractLine.Prorated = line.Prorated != 0;
            contractLine.ProratedBaseValue = line.ProratedBaseValue;
            contractLine.SaleRepRangeTypeEnum = line.SaleRepRangeTypeEnum;
            contractLine.SaleReportValueSourceEnum = line.SaleReportValueSourceEnum;
            contractLine.SaleReportValueBase = line.SaleReportValueBase;
            contractLine.ChargeNegativeBalance = line.ChargeNegativeBalance != 0;
            contractLine.ProductPriceSourceEnum = line.ProductPriceSourceEnum;
            contractLine.GuaranteedMinimumTypeEnum = line.GuaranteedMinimumTypeEnum;
            contractLine.Notes = line.Notes;

            // Called only after every field above is set, so it runs on the final values of the
            // line.
            contractLine.ContractLinePropertyChanged();

            // Keeps a link from the additive line to the contract line it produced, so the caller
            // can reach the new line through the additive line.
            line.ContractLineTemp = contractLine;
            return contractLine;
        }

        /// <summary>
        /// Picks the SBO documents to close by contract type. A customer contract goes through the
        /// sales quotation and the sales order. Any other contract goes through the purchase
        /// quotation, purchase order and purchase request. Each helper checks for itself whether
        /// the additive really links a document of its kind, so at most the matching one takes
        /// action.
        /// </summary>
        public void CloseLinesOfDocumentSbo(Contract contract, ContractAdditive additive)
        {
            if (contract.IsConstumerContract())
            {
                CloseLinesOfQuotation(additive);
                CloseLinesOfOrder(additive);
            }
            else
            {
                CloseLinesOfPurchaseQuotation(additive);
                CloseLinesOfPurchaseOrder(additive);
                CloseLinesOfPurchaseRequest(additive);
            }
        }

        /// <summary>
        /// Runs only for a service additive that has a purchase quotation attached. It loads the
        /// document by the additive's DocEntrySbo, closes it if it is still open, and then writes
        /// the contract id into it whether it was already closed or not.
        /// </summary>
        private void CloseLinesOfPurchaseQuotation(ContractAdditive additive)
        {
            if (!additive.IsServiceAdditive() || !additive.HasPurchaseQuotationAtached())
            {
                return;
            }

            var purchaseQuotatonSBO = _contractSboService.GetDocumentSbo(BoObjectTypesEnum.oPurchaseQuotations, additive.DocEntrySbo);
            if (!_contractSboService.IsDocumentClosed(purchaseQuotatonSBO))
            {
                _contractSboService.CloseDocSbo(purchaseQuotatonSBO, additive.DocEntrySbo);
            }
            // The document's ObjType is converted to int and cast to ObjectType to pick the
            // SetContractIdInDocSbo overload that works by object type and DocEntry on the company
            // connection.
            _contractSboService.SetContractIdInDocSbo((ObjectType)purchaseQuotatonSBO.ObjType.To<int>(), additive.ContractId, additive.DocEntrySbo, _sboCompany);
        }

        /// <summary>
        /// Same pattern as the purchase quotation case, for a service additive whose linked SBO
        /// document is a purchase request.
        /// </summary>
        private void CloseLinesOfPurchaseRequest(ContractAdditive additive)
        {
            if (!additive.IsServiceAdditive() || !HasPurchaseRequestAtached(additive))
            {
                return;
            }

            var purchaseRequestSBO = _contractSboService.GetDocumentSbo(BoObjectTypesEnum.oPurchaseRequest, additive.DocEntrySbo);
            if (!_contractSboService.IsDocumentClosed(purchaseRequestSBO))
            {
                _contractSboService.CloseDocSbo(purchaseRequestSBO, additive.DocEntrySbo);
            }
            _contractSboService.SetContractIdInDocSbo((ObjectType)purchaseRequestSBO.ObjType.To<int>(), additive.ContractId, additive.DocEntrySbo, _sboCompany);
        }

        /// <summary>
        /// True only when the additive has a nonzero DocEntrySbo and its SBO object type is a
        /// purchase request.
        /// </summary>
        public bool HasPurchaseRequestAtached(ContractAdditive additive)
        {
            return HasDocumentAtached(additive) && IsPurchaseRequest(additive);
        }

        public bool IsPurchaseRequest(ContractAdditive additive)
        {
            return additive.ObjTypeSboEnum == BoObjectTypes.oPurchaseRequest;
        }

        /// <summary>
        /// Same pattern for a service additive whose linked document is a purchase order: load it,
        /// close it only if open, then stamp the contract id on it.
        /// </summary>
        private void CloseLinesOfPurchaseOrder(ContractAdditive additive)
        {
            if (!IsServiceAdditive(additive) || !HasPurchaseOrderAtached(additive))
            {
                return;
            }

            var purchaseOrderSBO = _contractSboService.GetDocumentSbo(BoObjectTypesEnum.oPurchaseOrders, additive.DocEntrySbo);
            if (!_contractSboService.IsDocumentClosed(purchaseOrderSBO))
            {
                _contractSboService.CloseDocSbo(purchaseOrderSBO, additive.DocEntrySbo);
            }
            _contractSboService.SetContractIdInDocSbo((ObjectType)purchaseOrderSBO.ObjType.To<int>(), additive.ContractId, additive.DocEntrySbo, _sboCompany);
        }

        /// <summary>
        /// Compares the additive's type with the Service value of ContractAdditiveTypeEnum.
        /// </summary>
        public bool IsServiceAdditive(ContractAdditive additive)
        {
            return additive.TypeEnum == ContractAdditiveTypeEnum.Service;
        }

        public bool HasPurchaseOrderAtached(ContractAdditive additive)
        {
            return HasDocumentAtached(additive) && IsPurchaseOrder(additive);
        }

        public bool IsPurchaseOrder(ContractAdditive additive)
        {
            return additive.ObjTypeSboEnum == BoObjectTypes.oPurchaseOrders;
        }

        /// <summary>
        /// Handles a customer contract whose additive links a sales quotation. The order of steps:
        /// set the contract id on the loaded document object, close the document if open, set the
        /// id again through the object-type overload, close the lines whose items lack stock
        /// control, and finally write the document back with UpdateDocSbo.
        /// </summary>
        private void CloseLinesOfQuotation(ContractAdditive additive)
        {
            if (!IsConstumerContract(additive) || !HasSalesQuotationAtached(additive))
            {
                return;
            }

            var document = _contractSboService.GetDocumentSbo(BoObjectTypesEnum.oQuotations, additive.DocEntrySbo);
            _contractSboService.SetContractIdInDocSbo(document, additive.ContractId);
            if (!_contractSboService.IsDocumentClosed(document))
            {
                _contractSboService.CloseDocSbo(document, additive.DocEntrySbo);
            }
            _contractSboService.SetContractIdInDocSbo((ObjectType)document.ObjType.To<int>(), additive.ContractId, additive.DocEntrySbo, _sboCompany);
            // The item codes are a lazy LINQ query over the additive's lines. They are read when
            // CloseLinesWithNotStockControl goes through them, and they may contain duplicates.
            var itemCodes = additive.Lines.Select(c => c.ItemCode);
            _contractSboService.CloseLinesWithNotStockControl(document, itemCodes);
            _contractSboService.UpdateDocSbo(document);
        }

        /// <summary>
        /// A DocEntrySbo of zero means the additive has no SBO document linked. Every Has...Atached
        /// check builds on this test.
        /// </summary>
        public bool HasDocumentAtached(ContractAdditive additive)
        {
            return additive.DocEntrySbo != decimal.Zero;
        }

        public bool HasSalesQuotationAtached(ContractAdditive additive)
        {
            return HasDocumentAtached(additive) && IsSalesQuotation(additive);
        }

        public bool IsSalesQuotation(ContractAdditive additive)
        {
            return additive.ObjTypeSboEnum == BoObjectTypes.oQuotations;
        }

        /// <summary>
        /// Looks up the contract again from the additive's ContractId on every call, so each sales
        /// helper that uses it runs its own query. It throws when the contract cannot be found,
        /// which stops the closing path at that point.
        /// </summary>
        public bool IsConstumerContract(ContractAdditive additive)
        {
            var contractAssociate = _contractService.GetByKey(additive.ContractId);
            if (contractAssociate == null)
            {
                throw new Exception("Não foi possível obter o contrato para determinar o seu tipo no processo aditivo");
            }
            return contractAssociate.ContractTypeEnum == ContractTypeEnum.Customer;
        }

        /// <summary>
        /// Handles a customer contract whose additive links a sales order: close it if still open,
        /// then stamp the contract id on it. Unlike the quotation path, no lines are closed by item
        /// and UpdateDocSbo is not called.
        /// </summary>
        private void CloseLinesOfOrder(ContractAdditive additive)
        {
            if (!IsConstumerContract(additive) || !HasSalesOrderAtached(additive))
            {
                return;
            }

            var sboOrder = _contractSboService.GetDocumentSbo(BoObjectTypesEnum.oOrders, additive.DocEntrySbo);
            if (!_contractSboService.IsDocumentClosed(sboOrder))
            {
                _contractSboService.CloseDocSbo(sboOrder, additive.DocEntrySbo);
            }
            _contractSboService.SetContractIdInDocSbo((ObjectType)sboOrder.ObjType.To<int>(), additive.ContractId, additive.DocEntrySbo, _sboCompany);
        }

        public bool HasSalesOrderAtached(ContractAdditive additive)
        {
            return HasDocumentAtached(additive) && IsSalesOrder(additive);
        }

        public bool IsSalesOrder(ContractAdditive additive)
        {
            return additive.ObjTypeSboEnum == BoObjectTypes.oOrders;
        }

        /// <summary>
        /// True when another additive of contractId (Id other than additiveId) of a readjust,
        /// date-conclusion, reactivation, multiple-adjustment or business-partner type is pending
        /// approval or correction (the additive types the older layer checks the same way).
        /// </summary>
        public bool ValidAdditive(int contractId, int additiveId)
        {
            foreach (var additiveExist in _contractAdditiveRepository.GetAllContractAdditivesByContractId(contractId))
            {
                // The additive with additiveId is skipped, so it is never counted against itself
                // when it is one of the contract's additives.
                if (additiveExist.Id == additiveId) continue;
                if (additiveExist.TypeId == (int)ContractAdditiveTypeEnum.Readjust ||
                    additiveExist.TypeId == (int)ContractAdditiveTypeEnum.DateConclusion ||
                    additiveExist.TypeId == (int)ContractAdditiveTypeEnum.BusinessPartnerChange ||
                    additiveExist.TypeId == (int)ContractAdditiveTypeEnum.ReactivationAdditive ||
                    additiveExist.TypeId == (int)ContractAdditiveTypeEnum.MultipleAdjustments)
                {
                    if (additiveExist.StatusId == (int)ContractStatusEnum.PendingApproval || additiveExist.StatusId == (int)ContractStatusEnum.PendingCorrection)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Moves every installment of the line to the new business partner's code and name and
        /// saves each one with its own Update call. A line without installments causes no writes.
        /// </summary>
        public void UpdateInstallmentsBusinessPartner(ContractLine line, AdditiveBusinessPartner additiveBusPartner)
        {
            foreach (var insta in line.Installments)
            {
                insta.CardCode = additiveBusPartner.NewCardCode;
                insta.CardName = additiveBusPartner.NewCardName;

                _installmentRepository.Update(insta);
            }
        }

        public bool ExistAdditivePendingApproval(int contractId)
        {
            return _contractAdditiveRepository.ExistAdditivePendingApproval(contractId);
        }

        public void CreateDefaultApportionmentIfNecessary(ContractLine line, Contract contract, AdditiveBusinessPartner additiveBusPartner)
        {
        }

        /// <summary>
        /// Loads an additive and then fills its lines and multiple adjustments with two more
        /// queries keyed by the loaded additive's Id, so the id must exist for these calls to work.
        /// </summary>
        public ContractAdditive GetByKeyAllLines(int id)
        {
            var additive = new ContractAdditive();
            additive = _contractAdditiveRepository.GetByKey(id);
            additive.Lines = _contractAdditiveLineRepository.GetAllContractAdditiveLines(additive.Id);
            additive.MultipleAdjustments = _contractAdditiveMultipleAdjustmentRepository.GetAllContractAdditiveMultipleAdjustment(additive.Id);

            return additive;
        }

        public List<ContractAdditiveDateConclusion> GetByContractModificationIdAndStatus(int contractModificationId, int placeId)
        {
            return _repositoryDateConclusion.GetByContractModificationIdAndStatus(contractModificationId, placeId);
        }

        /// <summary>
        /// Creates a date-conclusion additive that starts in the pending-approval state. Input is
        /// validated before the contract is loaded. The method rejects a missing contract and any
        /// contract that already has an additive pending approval. It returns the saved
        /// date-conclusion record, read back after the transaction ends.
        /// </summary>
        public ContractAdditiveDateConclusion AddAdditiveDateConclusion(ContractAdditiveDateConclusionAdd contractAdditiveDateConclusionAdd, string userName)
        {
            // Stays 0 if the transaction fails before the date-conclusion row is added. In that
            // case the exception leaves the method before the read at the end runs.
            int dateConclusionId = 0.To<int>();
            ValidContractAdditiveDateConclusionAdd(contractAdditiveDateConclusionAdd);
            Contract contract = _contractService.GetByKey(contractAdditiveDateConclusionAdd.ContractId);

            if (contract.IsZeroOrNull())
            {
                throw new Exception(MessageService.Message(MessageSystem.ContractNotFounded, contractAdditiveDateConclusionAdd.ContractId.ToString()));
            }

            if (ExistAdditivePendingApproval(contract.Id))
            {
                throw new Exception(MessageService.Message(MessageSystem.AdditiveNotPending));
            }
            // The additive, its date record, its documents, their attachments and the approval
            // submission are all written inside this one transaction.
            using (var trans = _connectionControl.StartTrans())
            {
                try
                {
                    ContractAdditiveDateConclusion dateConclusion = new ContractAdditiveDateConclusion();
                    var additive = new ContractAdditive();
                    // DateConclusion must exist before CreateAdditiveCopyContract runs, because
                    // FillByContract writes straight into it.
                    additive.DateConclusion = new ContractAdditiveDateConclusion();
                    additive.TypeDocumentId = ObjectTypeDocumentEnum.ContractAdditive.To<int>();
                    additive.TypeEnum = ContractAdditiveTypeEnum.DateConclusion;
                    additive.UserName = userName;
                    additive.StatusId = ContractStatusEnum.PendingApproval.To<int>();
                    additive.DateAdd = DateTime.Now;
                    additive.CreateDate = DateTime.Now;
                    additive.DateConclusion.NewDate = contractAdditiveDateConclusionAdd.NewDate;
                    additive.DateConclusion.NewDateEnd = contractAdditiveDateConclusionAdd.NewDateEnd;
                    // FillByContract runs after this and assigns these two old-date fields again
                    // from the contract. The separate dateConclusion row below takes its old dates
                    // from contract.DateConclusion and contract.DateEnd.
                    additive.DateConclusion.OldDate = contract.DateConclusion;
                    additive.DateConclusion.OldDateEnd = contract.DateEnd;
                    additive.ApprovalBy = ApprovalDocumentTypeEnum.None.To<int>();
                    additive.Comments = contractAdditiveDateConclusionAdd.Comments;

                    CreateAdditiveCopyContract(additive, contract, ContractAdditiveTypeEnum.DateConclusion);
                    // The id returned by Add is used as the ContractAdditiveId of the
                    // date-conclusion row and of every document built below.
                    var contractId = Add(additive);

                    dateConclusion.OldDate = contract.DateConclusion;
                    dateConclusion.OldDateEnd = contract.DateEnd;
                    dateConclusion.NewDate = contractAdditiveDateConclusionAdd.NewDate;
                    dateConclusion.NewDateEnd = contractAdditiveDateConclusionAdd.NewDateEnd;
                    dateConclusion.ContractAdditiveId = contractId;

                    // FillByContract has normally set the sequence already, so this only runs when
                    // it is still zero.
                    if (additive.SequenceNumber == 0) SetSequenceNumber(additive);
                    dateConclusionId = _repositoryDateConclusion.Add(dateConclusion);
                    FillAddingContractAdditiveDocuments(additive, contractAdditiveDateConclusionAdd, contractId);
                    SendDocToApproval(additive);
                    AddContractAdditiveDocument(additive.Docs);
                    trans.Complete();
                }
                catch (Exception)
                {
                    trans.RollBack();
                    throw;
                }
            }
            return _repositoryDateConclusion.GetByKey(dateConclusionId);
        }

        /// <summary>
        /// Resolves the additive approval service and the approval flow service from the provider
        /// and submits the additive by its Id, with 0 as the second argument, the user name and the
        /// contract type.
        /// </summary>
        private void SendDocToApproval(ContractAdditive additive)
        {
            var approvalAdditiveDocServices = _serviceProvider.GetService<IApprovalAdditiveService>();
            var approvalFlowDocs = _serviceProvider.GetService<IApprovalFlowDocService>();
            approvalFlowDocs.SendDocToApproval(additive.Id, 0, additive.UserName, additive.ContractTypeEnum, approvalAdditiveDocServices);
        }

        /// <summary>
        /// Maps the incoming document requests to new additive document entities linked to
        /// additiveId, each stamped with the current time. Every attachment gets a fresh Archive
        /// that carries the Base64 content, date, name and type. When the request has no document
        /// list, Docs is left unchanged.
        /// </summary>
        private void FillAddingContractAdditiveDocuments(ContractAdditive contractAdditive, ContractAdditiveDateConclusionAdd contractAdditiveAdd, int additiveId)
        {
            if (Verify.IsNull(contractAdditiveAdd.Documents))
            {
                return;
            }

            contractAdditive.Docs = contractAdditiveAdd.Documents.Select(document => new ContractAdditiveDocument
            {
                ContractAdditiveId = additiveId,
                Comments = document.Comments,
                NeedAttachInTheLastMeasurement = document.NeedAttachInTheLastMeasurement,
                Description = document.Description,
                NeedAttach = document.NeedAttach,
                Received = document.Received,
                DateAdd = DateTime.Now,
                Attachments = document.Attachments.Select(attachment => new ContractAdditiveDocumentAttach
                {
                    FileName = attachment.FileName,
                    ExtensionFile = attachment.ExtensionFile,
                    Archives = new Archive()
                    {
                        FileBase64String = attachment.Archives.FileBase64String,
                        FileDate = attachment.Archives.FileDate,
                        FileName = attachment.Archives.FileName,
                        FileType = attachment.Archives.FileType
                    }
                }).ToList()
            }).ToList();
        }

        /// <summary>
        /// The archive is stored first, so the attachment row is written with the ArchiveId it
        /// refers to.
        /// </summary>
        private void AddAdditiveDocumentAttach(ContractAdditiveDocumentAttach contractAdditiveAttach)
        {
            SaveArchives(contractAdditiveAttach);
            _contractAdditiveDocumentAttachRepository.Add(contractAdditiveAttach);
        }

        /// <summary>
        /// Throws a plain Exception when an attachment has no archive. Otherwise it loads the file
        /// content from its Base64 string, saves the archive and puts the new archive id on the
        /// attachment.
        /// </summary>
        private void SaveArchives(ContractAdditiveDocumentAttach contractAdditiveAttach)
        {
            Archive archive = contractAdditiveAttach.Archives;

            if (archive == null) { throw new Exception(); }

            archive.SetFileMemory(archive.FileBase64String);
            var attachId = _archiveRepository.Add(archive);
            contractAdditiveAttach.ArchiveId = attachId;
        }

        /// <summary>
        /// Each document is saved before its attachments. After Add, the document's Id is copied to
        /// every attachment as AdditiveDocumentId, and only then is each attachment with its
        /// archive saved.
        /// </summary>
        private void AddContractAdditiveDocument(List<ContractAdditiveDocument> additiveDocuments)
        {
            additiveDocuments.ForEach(additiveDocument =>
            {
                _contractAdditiveDocumentRepository.Add(additiveDocument);
                additiveDocument.Attachments.ForEach(attach => { attach.AdditiveDocumentId = additiveDocument.Id; });
                additiveDocument.Attachments.ForEach(attach => AddAdditiveDocumentAttach(attach));
            });
        }

        /// <summary>
        /// Rejects a zero or null ContractId and start or end dates that Verify.IsValidDate does
        /// not accept, each with its own system message, before any database work begins.
        /// </summary>
        private void ValidContractAdditiveDateConclusionAdd(ContractAdditiveDateConclusionAdd contractAdditiveDateConclusionAdd)
        {
            if (contractAdditiveDateConclusionAdd.ContractId.IsZeroOrNull())
            {
                throw new Exception(MessageService.Message(MessageSystem.InvalidContractId));
            }
            if (!Verify.IsValidDate(contractAdditiveDateConclusionAdd.NewDate))
            {
                throw new Exception(MessageService.Message(MessageSystem.InvalidDateConclusion));
            }
            if (!Verify.IsValidDate(contractAdditiveDateConclusionAdd.NewDateEnd))
            {
                throw new Exception(MessageService.Message(MessageSystem.InvalidDateEnd));
            }
        }

        /// <summary>
        /// Gives the next number after the highest SequenceNumber among the contract's additives.
        /// For example, existing numbers 1, 2 and 4 give 5, and a contract with no additives gives
        /// 1. The numbers are read without a lock.
        /// </summary>
        public void SetSequenceNumber(ContractAdditive additive)
        {
            List<ContractAdditive> contractAdditives = _contractAdditiveRepository.GetAllContractAdditivesByContractId(additive.ContractId);
            additive.SequenceNumber = !contractAdditives.Any() ? 0 : contractAdditives.Max(c => c.SequenceNumber);
            additive.SequenceNumber += 1;
        }

        /// <summary>
        /// Starts the additive as a snapshot of the contract. Its line list is replaced by one new
        /// additive line for each contract line.
        /// </summary>
        private void CreateAdditiveCopyContract(ContractAdditive additive, Contract contract, ContractAdditiveTypeEnum additiveTypeEnum)
        {
            additive.Lines = new List<ContractAdditiveLine>();
            additive.TypeEnum = additiveTypeEnum;
            additive.ContractId = contract.Id;
            additive.CompanyId = contract.CompanyId;
            additive.ContractTypeId = contract.ContractTypeId;
            FillByContract(additive, contract);

            foreach (ContractLine contractLine in contract.Lines)
            {
                var additiveLine = new ContractAdditiveLine();

                FillByContractLine(additiveLine, contractLine);

                // These fields are set again after FillByContractLine. SourceEnum in particular
                // changes from the contract line's source to Additive.
                additiveLine.WhsCode = contractLine.WhsCode;
                additiveLine.TypeEnum = additiveTypeEnum;
                additiveLine.BillingTypeEnum = contractLine.BillingTypeEnum;
                additiveLine.RecurrenceTypeEnum = contractLine.RecurrenceTypeEnum;
                additiveLine.SourceEnum = LineSourceNum.Additive;
                // The Additive* values start equal to the contract's current quantity, unit price
                // and total, so a fresh additive shows no change until they are edited.
                additiveLine.AdditiveQuantity = contractLine.Quantity;
                additiveLine.AdditivePriceUnit = contractLine.PriceUnit;
                additiveLine.AdditiveLineTotal = contractLine.LineTotal;

                additive.Lines.Add(additiveLine);
            }
        }

        /// <summary>
        /// Copies the contract's header data onto the additive and assigns a sequence number if it
        /// has none. A contract with data must be active unless the additive is a reactivation,
        /// otherwise CheckIfWasActived throws. A contract without data resets the sequence to 0, so
        /// a new number is taken at the end.
        /// </summary>
        public void FillByContract(ContractAdditive additive, Contract contract)
        {
            if (contract.ContainsData())
            {
                if (!additive.IsReactivationAdditive())
                {
                    CheckIfWasActived(contract);
                }
            }
            else
            {
                additive.SequenceNumber = 0;
            }

            additive.ContractId = contract.Id;
            additive.CardName = contract.CardName;
            additive.CardCode = contract.CardCode;
            additive.CompanyId = contract.CompanyId;
            additive.ContractTypeId = contract.ContractTypeId;
            // The first pair of assignments is replaced by the second pair. The additive leaves
            // with OldDate set to contract.DateAdd and OldDateEnd set to contract.DateConclusion.
            // DateConclusion must be non-null when this runs.
            additive.DateConclusion.OldDate = contract.DateConclusion;
            additive.DateConclusion.OldDateEnd = contract.DateEnd;
            additive.DateConclusion.OldDate = contract.DateAdd;
            additive.DateConclusion.OldDateEnd = contract.DateConclusion;
            // Marks the additive as created from the ContractWeb application, whatever the caller.
            additive.CreatedBy = (int)SourceApplicationEnum.ContractWeb;
            additive.DateAdd = DateTime.Now;

            if (additive.SequenceNumber == 0) SetSequenceNumber(additive);
        }

        /// <summary>
        /// The thrown message holds only the contract's id as text.
        /// </summary>
        private void CheckIfWasActived(Contract pContract)
        {
            if (!pContract.IsActived()) { throw new Exception(pContract.Id.ToString()); }
        }

        /// <summary>
        /// Returns the value given by the repository's Add, which the date-conclusion path uses as
        /// the additive's id.
        /// </summary>
        public int Add(ContractAdditive contractAdditive)
        {
            return _contractAdditiveRepository.Add(contractAdditive);
        }

        public void Update(ContractAdditive contractAdditive)
        {
            _contractAdditiveRepository.Update(contractAdditive);
        }

        public void Remove(ContractAdditive contractAdditive)
        {
            _contractAdditiveRepository.Remove(contractAdditive);
        }

        public List<ContractAdditive> GetAllContractAdditivesByContractId(int contractId)
        {
            return _contractAdditiveRepository.GetAllContractAdditivesByContractId(contractId);
        }
    }
}
