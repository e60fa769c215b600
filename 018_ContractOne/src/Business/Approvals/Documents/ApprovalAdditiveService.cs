/*
 * Runs contract additives through approval and, on approval, applies them to their contract. The
 * approval paths load an additive with all its lines, require PendingApproval status, and call
 * UpdateContract. UpdateContract changes the contract's dates, business partner or header fields,
 * or adds new contract lines built from the additive lines. Each path then marks the additive
 * Approved, closes its SBO document lines, may insert a sales order, saves the contract and
 * additive, and writes a history entry. Disapproval and correction change the status and
 * reactivate a closed contract. Returning a corrected additive to pending approval can raise a
 * price-guarantee readjust additive and recompute line balances from the most recent
 * ContractLineBalance record.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Approvals.Documents;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractDocuments;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Settings.Validation;
using ContractOne.Domain.Security.Settings.Validations;
using ContractOne.Domain.Services.Approvals.Documents;
using ContractOne.Domain.Services.Readjustment;
using ContractOne.Domain.Services.Users;
using ContractOne.Common.Verifications;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Domain.Services.Contracts.ContractAdditives;
using ContractOne.Domain.Services.Measurements;
using ContractOne.Infra.Archives;
using IContractLineService = ContractOne.Domain.Services.Contracts.IContractLineService;
using IContractService = ContractOne.Domain.Services.Contracts.IContractService;

namespace ContractOne.Business.Approvals.Documents;

public partial class ApprovalAdditiveService : IApprovalAdditiveService
{
    #region Membros de Dependência
    
    /// <summary>
    /// Read-only collaborators, each assigned once in the constructor. Repositories are used for
    /// direct loads and saves; services are used for the contract-level and line-level business
    /// operations.
    /// </summary>
    private readonly IUserValidationService _userValidationService;
    private readonly IContractService _contractService;
    private readonly IContractAdditiveService _contractAdditiveService;
    private readonly IContractLineBalanceService _contractLineBalanceService;
    private readonly IReadjustmentService _readjustmentService;
    private readonly ISettingRepository _settingRepository;
    private readonly IInstallmentRepository _installmentRepository;
    private readonly IContractLineRepository _contractLineRepository;
    private readonly IContractAdditiveRepository _contractAdditiveRepository;
    private readonly IContractLineBalanceRepository _contractLineBalanceRepository;
    private readonly IMeasurementQuerysRepository _measurementQuerysRepository;
    private readonly IContractAdditiveHistRepository _contractAdditiveHistRepository;
    private readonly IApportionmentRepository _apportionmentRepository;
    /// <summary>
    /// Supplies the database server date for history entries. It also opens the transaction scopes
    /// used while contract lines are built from additive lines.
    /// </summary>
    private readonly IConnectionControl _connectionControl;
    private readonly IAdditiveLineSaleRepRangeRepository _additiveLineSaleRepRangeRepository;
    private readonly IAdditiveLineNegotiationRepository _additiveLineNegotiationRepository;
    private readonly IAdditiveLineSaleRepRangeService _additiveLineSaleRepRangeService;
    private readonly IContractAdditiveLineService _contractAdditiveLineService;
    private readonly IContractAdditiveDateConclusionRepository _contractAdditiveDateConclusionRepository;
    private readonly IAdditiveBusinessPartnerService _contractAdditiveBusinessPartnerService;
    private readonly IContractLineService _contractLineService;
    private readonly IContractAdditiveDocumentAttachRepository _contractAdditiveDocumentAttachRepository;
    private readonly IArchiveRepository _archiveRepository;
    private readonly IContractRepository _contractRepository;
    private readonly IUserFieldDRepository _userFieldDRepository;
    private readonly IUserFieldDLinkedTableService _userFieldDLinkedTableService;


    /// <summary>
    /// Only stores each dependency. Nothing is checked for null here, so a missing dependency fails
    /// only when a method first uses it.
    /// </summary>
    public ApprovalAdditiveService(IUserValidationService userValidationService, IContractService contractService, IContractAdditiveService contractAdditiveService,
        IContractLineBalanceService contractLineBalanceService, IReadjustmentService readjustmentService, ISettingRepository settingRepository,
        IInstallmentRepository installmentRepository, IContractLineRepository contractLineRepository, IContractAdditiveRepository contractAdditiveRepository,
        IContractLineBalanceRepository contractLineBalanceRepository, IMeasurementQuerysRepository measurementQuerysRepository,
        IContractAdditiveHistRepository contractAdditiveHistRepository, IApportionmentRepository apportionmentRepository, IConnectionControl connectionControl,
        IAdditiveLineSaleRepRangeRepository additiveLineSaleRepRangeRepository, IAdditiveLineNegotiationRepository additiveLineNegotiationRepository,
        IAdditiveLineSaleRepRangeService additiveLineSaleRepRangeService, IContractAdditiveLineService contractAdditiveLineService,
        IContractAdditiveDateConclusionRepository contractAdditiveDateConclusionRepository, IAdditiveBusinessPartnerService contractAdditiveBusinessPartnerService,
        IContractLineService contractLineService, IContractAdditiveDocumentAttachRepository contractAdditiveDocumentAttachRepository,
        IArchiveRepository archiveRepository, IContractRepository contractRepository, IUserFieldDRepository userFieldDRepository, IUserFieldDLinkedTableService userFieldDLinkedTableService)
    {
        _userValidationService = userValidationService;
        _contractService = contractService;
        _contractAdditiveService = contractAdditiveService;
        _contractLineBalanceService = contractLineBalanceService;
        _readjustmentService = readjustmentService;
        _settingRepository = settingRepository;
        _installmentRepository = installmentRepository;
        _contractLineRepository = contractLineRepository;
        _contractAdditiveRepository = contractAdditiveRepository;
        _contractLineBalanceRepository = contractLineBalanceRepository;
        _measurementQuerysRepository = measurementQuerysRepository;
        _contractAdditiveHistRepository = contractAdditiveHistRepository;
        _apportionmentRepository = apportionmentRepository;
        _connectionControl = connectionControl;
        _additiveLineSaleRepRangeRepository = additiveLineSaleRepRangeRepository;
        _additiveLineNegotiationRepository = additiveLineNegotiationRepository;
        _additiveLineSaleRepRangeService = additiveLineSaleRepRangeService;
        _contractAdditiveLineService = contractAdditiveLineService;
        _contractAdditiveDateConclusionRepository = contractAdditiveDateConclusionRepository;
        _contractAdditiveBusinessPartnerService = contractAdditiveBusinessPartnerService;
        _contractLineService = contractLineService;
        _contractAdditiveDocumentAttachRepository = contractAdditiveDocumentAttachRepository;
        _archiveRepository = archiveRepository;
        _contractRepository = contractRepository;
        _userFieldDRepository = userFieldDRepository;
        _userFieldDLinkedTableService = userFieldDLinkedTableService;
    }
    #endregion Membros de Dependência
    
    #region IApprovalService Members
    /// <summary>
    /// Tells the approval machinery that this handler serves documents of the ContractAdditive
    /// approval place.
    /// </summary>
    public ApprovalPlaceEnum Place => ApprovalPlaceEnum.ContractAdditive;
    /// <summary>
    /// Loads the additive by document id and returns its company. It throws when the additive does
    /// not exist, and also when CompanyId is 0, which is treated as "company not set".
    /// </summary>
    public int GetCompanyId(int docId)
    {
        var outEntity = _contractAdditiveRepository.GetByKeyAllLines(docId);
        if (outEntity == null)
        {
            throw new Exception(MessageService.Message(MessageSystem.ContractAdditiveNotFound, docId.ToString()));
        }
        if (outEntity.CompanyId == 0)
        {
            throw new Exception(MessageService.Message(MessageSystem.CompanyIdOfContractAdditiveNotFound, docId.ToString()));
        }
        return outEntity.CompanyId;
    }

    /// <summary>
    /// Returns the additive's DocTotal as the value submitted for approval. It throws the not-found
    /// message when no additive has that id.
    /// </summary>
    public decimal GetTotalForAprove(int docBaseId)
    {
        var outEntity = _contractAdditiveRepository.GetByKeyAllLines(docBaseId);
        if (outEntity == null)
        {
            throw new Exception(MessageService.Message(MessageSystem.ContractAdditiveNotFound, docBaseId.ToString()));
        }
        return outEntity.DocTotal;
    }

    /// <summary>
    /// A disapproval arriving at line level acts on the whole additive. SetDocToDisaproved reads
    /// approvalFlow.DocId.
    /// </summary>
    public void SetLineToDisaprove(ApprovalFlow approvalFlow)
    {
        SetDocToDisaproved(approvalFlow);
    }

    /// <summary>
    /// A correction request arriving at line level is handled for the whole additive through
    /// SetDocToCorrection.
    /// </summary>
    public void SetLineToCorrection(ApprovalFlow approvalFlow)
    {
        SetDocToCorrection(approvalFlow);
    }

    /// <summary>
    /// Approves the whole additive identified by approvalFlow.DocId. ApproveContractAdditive writes
    /// its own history entry without a user name.
    /// </summary>
    public void SetLineToApproved(ApprovalFlow approvalFlow)
    {
        ApproveContractAdditive(approvalFlow.DocId, approvalFlow.UserName, approvalFlow.Comments);
    }
    /// <summary>
    /// Performs the same approval as ApproveContractAdditive, using raw arguments instead of an
    /// ApprovalFlow. The difference is in the line loop: here only Service-type lines get a balance
    /// entry appended, while ApproveContractAdditive also appends for ReactivationAdditive lines.
    /// userName and accountMeasurement are not read.
    /// </summary>
    public void ApproveContractAdditiveDirect(int docBaseId, string userName, string comments, string accountMeasurement = "")
    {
        ContractAdditive contractAdditive = _contractAdditiveRepository.GetByKeyAllLines(docBaseId);
        Contract contract = _contractService.GetByKey(contractAdditive.ContractId);
        _contractService.UpdateStatusActive(contract);
        if (contractAdditive.StatusEnum != ContractStatusEnum.PendingApproval)
        {
            throw new Exception("Aditivo não pode ser aprovado, somente aditivos pendentes de aprovação podem ser aprovados.");
        }
        // The type-specific contract changes are applied while the additive is still
        // PendingApproval. This includes new contract lines for Service, Readjust and
        // ReactivationAdditive additives.
        UpdateContract(contractAdditive, contract);
        // The status must be Approved before CloseDocAndInsertSalesOrder runs.
        // InsertSalesOrderAutomatically only inserts an order when IsAproved() returns true.
        contractAdditive.StatusEnum = ContractStatusEnum.Approved;
        contractAdditive.ApprovalByEnum = SourceApplicationEnum.ContractWeb;
        CloseDocAndInsertSalesOrder(contractAdditive, contract);
        CheckIfNeedDocument(contractAdditive);
        _contractService.Update(contract, false);
        // Each line that carries a ContractLineTemp is relinked to that contract line's id. For
        // Service lines, the temp line's starting balance is appended through the balance service.
        foreach (var contractAdditiveLine in contractAdditive.Lines)
        {
            if (contractAdditiveLine.ContractLineTemp != null)
            {
                contractAdditiveLine.ContractLineId = contractAdditiveLine.ContractLineTemp.Id;
                if (ContractAdditiveTypeEnum.Service == contractAdditiveLine.TypeEnum)
                {
                    _contractLineBalanceService.Append(contractAdditiveLine.ContractLineTemp);
                }
            }
        }
        // Additive totals on the contract are recomputed only after the lines are linked. The
        // contract and the additive are then written back.
        _contractService.UpdateAdditiveTotal(contract, contractAdditive);
        _contractRepository.Update(contract);
        _contractAdditiveRepository.Update(contractAdditive);
        // When comments is null, a fixed approval message is stored instead.
        AddHist(comments ?? "O aditivo foi atualizado para aprovado", contractAdditive.Id);
    }

    /// <summary>
    /// Mirrors SetDocToDisaproved, taking raw arguments instead of an ApprovalFlow. Only a
    /// PendingApproval additive can be disapproved; any other status throws before anything
    /// changes.
    /// </summary>
    public void DisApproveContractAdditiveDirect(int docId, string userName, string comments, string accountMeasurement = "")
    {
        var contractAdditive = _contractAdditiveRepository.GetByKeyAllLines(docId);
        if (contractAdditive.StatusEnum != ContractStatusEnum.PendingApproval)
            throw new Exception(MessageService.Message(MessageSystem.CantReproveContractAdditiveNotPending));

        // Disapprove only changes the in-memory additive and may reactivate the contract. The
        // Update call that follows is what persists the new status.
        Disapprove(contractAdditive);
        _contractAdditiveRepository.Update(contractAdditive);
        AddHist(userName, comments ?? MessageService.Message(MessageSystem.ContractAdditiveUpdatedToReproved), contractAdditive.Id);
    }

    /// <summary>
    /// Moves a pending additive to PendingCorrection and then logs history with the flow's user and
    /// comments. When Comments is null, a stock message is used. Any exception from either step is
    /// rethrown to the caller.
    /// </summary>
    public void SetLineToCorrectionAprove(ApprovalFlow approvalFlow)
    {
        try
        {
            CorrectionContractAdditive(approvalFlow.Id, approvalFlow.UserName);
            AddHist(approvalFlow.UserName, approvalFlow.Comments ?? MessageService.Message(MessageSystem.ContractAdditiveNotSendToCorrection), approvalFlow.DocId);
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Puts the additive back into pending approval. If it was in correction, balances and the
    /// price-guarantee additive are recomputed before it is saved. User validation then runs as an
    /// Update on the additive place, followed by a history entry.
    /// </summary>
    public void SetDocToInApproving(ApprovalFlow approvalFlow)
    {
        ContractAdditive contractAdditive = _contractAdditiveRepository.GetByKeyAllLines(approvalFlow.Id);
        contractAdditive.SetPendingAprovation();
        DeduceIfPendingCorrection(contractAdditive);
        _contractAdditiveRepository.Update(contractAdditive);
        _userValidationService.ExecuteValidation(ValidationPlaceEnum.Additive, contractAdditive.Id, TransactionType.Update);
        AddHist(approvalFlow.UserName, MessageService.Message(MessageSystem.ContractAdditiveUpdatedToPending), approvalFlow.DocId);
    }

    /// <summary>
    /// Does nothing unless the additive reports pending correction. Otherwise it runs three steps
    /// in order: correct line values, create the price-guarantee additive, then deduct balances and
    /// refresh the measurement total.
    /// </summary>
    public void DeduceIfPendingCorrection(ContractAdditive doc)
    {
        if (doc.IsPendingCorrection())
        {
            CorrectContractAdditiveLines(doc);
            AddAdditiveFromPriceGuarantee(doc);
            DeduceValue(doc);
        }
    }

    /// <summary>
    /// Balances are deducted first, because the contract's measurement total is refreshed from the
    /// updated lines. ContractId is converted with To&lt;int&gt;() for the service call.
    /// </summary>
    private void DeduceValue(ContractAdditive doc)
    {
        DeuctedBalanceContractLine(doc);
        _contractService.UpdateMeasurmentTotal(doc.ContractId.To<int>());
    }

    /// <summary>
    /// Builds a single Readjust additive holding one line for each line that needs a
    /// price-guarantee readjustment. Each line's differences are the additive line's new balances
    /// minus the contract line's current ones. Example: new quantity 120 against 100 gives 20, and
    /// new total 12000 against 10000 gives 2000. With msrStatus PendingCorrection both become
    /// negative (-20, -2000). The default PendingApproval keeps them positive.
    /// </summary>
    public void AddAdditiveFromPriceGuarantee(ContractAdditive doc, ContractStatusEnum msrStatus = ContractStatusEnum.PendingApproval)
    {
        if (IsNecessaryReadjustToPriceGuarantee(doc))
        {
            ContractAdditive priceGuaranteeAdditive = new ContractAdditive();
            Contract contract = _contractService.GetByKey(doc.ContractId);
            foreach (var additiveLine in doc.Lines)
            {
                if (IsNecessaryReadjustToPriceGuarantee(additiveLine))
                {
                    ContractLine contractLine = _contractLineRepository.GetByKey(additiveLine.ContractLineId);
                    decimal additiveQuantity = additiveLine.AdditiveNewQuantityBalance - contractLine.QuantityBalance;
                    decimal additiveValue = additiveLine.AdditiveNewTotalBalance - contractLine.LineTotalBalance;
                    if (msrStatus.Equals(ContractStatusEnum.PendingCorrection))
                    {
                        additiveQuantity *= -1;
                        additiveValue *= -1;
                    }
                    CreateAdditiveWithPriceGuarantee(priceGuaranteeAdditive, contract, contractLine, additiveQuantity, additiveValue);
                }

            }
            // Only reached when at least one line qualified, so the saved additive always has one
            // or more lines.
            _contractAdditiveRepository.Add(priceGuaranteeAdditive);
        }
    }

    /// <summary>
    /// Header fields are set again on every call, but the values are the same each time, so a
    /// multi-line additive keeps a consistent header. The line records the difference alone as its
    /// quantity, total and new balances. Its unit price is the contract line's current PriceUnit.
    /// </summary>
    private void CreateAdditiveWithPriceGuarantee(ContractAdditive additive, Contract contract,
        ContractLine contractLine, decimal additiveQuantity, decimal additiveValue)
    {

        additive.TypeEnum = ContractAdditiveTypeEnum.Readjust;
        _contractService.FillByContract(additive, contract);
        additive.ContractAdditiveReadjustTypeEnum = ContractAdditiveReadjustTypeEnum.PriceGuarantee;

        var line = new ContractAdditiveLine();
        line.LineProcessTypeEnum = LineProcessTypeEnum.PriceGuarantee;
        line.WhsCode = contractLine.WhsCode;
        line.TypeEnum = ContractAdditiveTypeEnum.Service;
        line.BillingTypeEnum = contractLine.BillingTypeEnum;
        line.RecurrenceTypeEnum = contractLine.RecurrenceTypeEnum;
        line.SourceEnum = LineSourceNum.Additive;
        _contractAdditiveService.FillByContractLine(line, contractLine);
        // The percentage compares the resulting line total with the current one. Example: a
        // difference of 2000 on a balance of 10000 passes 12000 and 10000 to CalcPercentValue.
        var additivePercent = _contractAdditiveService.CalcPercentValue(additiveValue + contractLine.LineTotalBalance, contractLine.LineTotalBalance);
        line.AdditivePercent = additivePercent;
        line.AdditiveQuantity = additiveQuantity;
        line.AdditivePriceUnit = contractLine.PriceUnit;
        line.AdditiveLineTotal = additiveValue;
        line.AdditiveNewQuantityBalance = additiveQuantity;
        line.AdditiveNewTotalBalance = additiveValue;
        AddUserFieldsInContractLine(contractLine, line);

        additive.Lines.Add(line);
    }

    private void AddUserFieldsInContractLine(ContractLine contractLine, ContractAdditiveLine additiveLine)
    {
    }

    /// <summary>
    /// True as soon as any line of the additive qualifies; later lines are not checked.
    /// </summary>
    public bool IsNecessaryReadjustToPriceGuarantee(ContractAdditive doc) =>
        doc.Lines.Any(c => IsNecessaryReadjustToPriceGuarantee(c));

    /// <summary>
    /// A line qualifies only if it is a price-guarantee line and its QuantityBalance is strictly
    /// greater than the contract line's current QuantityBalance. Example: 120 against 100
    /// qualifies, 100 against 100 does not. The contract line is reloaded from the repository on
    /// every call.
    /// </summary>
    public bool IsNecessaryReadjustToPriceGuarantee(ContractAdditiveLine contractAdditiveLine)
    {
        if (!contractAdditiveLine.IsPriceGuarantee())
            return false;
        ContractLine contractLine = _contractLineRepository.GetByKey(contractAdditiveLine.ContractLineId);
        return contractAdditiveLine.QuantityBalance > contractLine.QuantityBalance;
    }

    /// <summary>
    /// Visits every additive line in order and passes each one to CorrectContractAdditiveValue.
    /// </summary>
    public void CorrectContractAdditiveLines(ContractAdditive doc)
    {
        foreach (var item in doc.Lines)
        {
            CorrectContractAdditiveValue(item);
        }
    }

    public void CorrectContractAdditiveValue(ContractAdditiveLine line)
    {
        if (line.LineTotalBalance < line.AdditiveLineTotal)
        {
            _settingRepository.GetSetting();
        }
    }

    /// <summary>
    /// Disapproves an additive named by an ApprovalFlow. Any status other than PendingApproval
    /// throws before anything changes. The history entry carries the flow's user name and either
    /// its comments or the stock disapproval message.
    /// </summary>
    public void SetDocToDisaproved(ApprovalFlow approvalFlow)
    {
        ContractAdditive contractAdditive = _contractAdditiveRepository.GetByKeyAllLines(approvalFlow.DocId);
        if (contractAdditive.StatusEnum != ContractStatusEnum.PendingApproval)
        {
            throw new Exception(MessageService.Message(MessageSystem.CantReproveContractAdditiveNotPending));
        }
        Disapprove(contractAdditive);
        _contractAdditiveRepository.Update(contractAdditive);
        AddHist(approvalFlow.UserName, approvalFlow.Comments ?? MessageService.Message(MessageSystem.ContractAdditiveUpdatedToReproved), contractAdditive.Id);
    }

    /// <summary>
    /// Same guard as disapproval, but the additive goes to PendingCorrection instead of
    /// Disapproved. It is then saved and a history entry is written.
    /// </summary>
    public void SetDocToCorrection(ApprovalFlow approvalFlow)
    {
        ContractAdditive contractAdditive = _contractAdditiveRepository.GetByKeyAllLines(approvalFlow.DocId);
        if (contractAdditive.StatusEnum != ContractStatusEnum.PendingApproval)
        {
            throw new Exception(MessageService.Message(MessageSystem.CantReproveContractAdditiveNotPending));
        }
        Correction(contractAdditive);
        _contractAdditiveRepository.Update(contractAdditive);
        AddHist(approvalFlow.UserName, approvalFlow.Comments ?? MessageService.Message(MessageSystem.ContractAdditiveUpdatedToPending), contractAdditive.Id);
    }

    /// <summary>
    /// Changes only the in-memory additive and, if needed, the contract's status. The caller must
    /// still save the additive. ApprovalByEnum records the web application as the source of the
    /// decision.
    /// </summary>
    public void Disapprove(ContractAdditive contractAdditive)
    {
        contractAdditive.StatusEnum = ContractStatusEnum.Disapproved;
        contractAdditive.ApprovalByEnum = SourceApplicationEnum.ContractWeb;
        AppendBalanceContractLineAndDiscount(contractAdditive);
        ActiveContractIfIsClosed(contractAdditive);
        ReopenInstallments(contractAdditive);
    }

    /// <summary>
    /// Unlike Disapprove, this leaves ApprovalByEnum unchanged. It only sets the status and
    /// reactivates a closed contract.
    /// </summary>
    public void Correction(ContractAdditive contractAdditive)
    {
        contractAdditive.StatusEnum = ContractStatusEnum.PendingCorrection;
        ActiveContractIfIsClosed(contractAdditive);
        ReopenInstallments(contractAdditive);
    }

    private void AppendBalanceContractLineAndDiscount(ContractAdditive contractAdditive)
    {
    }

    /// <summary>
    /// Loads the contract fresh and reactivates it only when IsClosed() is true. An open contract
    /// is left as it is.
    /// </summary>
    private void ActiveContractIfIsClosed(ContractAdditive contractAdditive)
    {
        Contract contract = _contractService.GetByKey(contractAdditive.ContractId);
        if (contract.IsClosed())
        {
            _contractService.UpdateStatusActive(contract);
        }
    }

    private void ReopenInstallments(ContractAdditive contractAdditive)
    {
    }


    #endregion

    #region Provate Methods
    /// <summary>
    /// Approves the additive given by approvalFlow.Id, then runs user validation as an Add on the
    /// additive place. ApproveContractAdditive already stored one history entry without a user
    /// name. This method adds a second entry that carries the user name.
    /// </summary>
    public void SetDocToApprovedContractAdditive(ApprovalFlow approvalFlow)
    {
        ApproveContractAdditive(approvalFlow.Id, approvalFlow.UserName, approvalFlow.Comments);
        _userValidationService.ExecuteValidation(ValidationPlaceEnum.Additive, approvalFlow.Id, TransactionType.Add);
        AddHist(approvalFlow.UserName, approvalFlow.Comments ?? MessageService.Message(MessageSystem.ContractAdditiveUpdatedToApproved), approvalFlow.DocId);
    }

    /// <summary>
    /// Writes a document-level entry by default, since lineId 0 means no particular line. The
    /// timestamp comes from the database server through the data connection, not from the local
    /// clock.
    /// </summary>
    private void AddHist(string userName, string message, int docBaseId, int lineId = 0)
    {
        ContractAdditiveHist hist = new();
        hist.Hist = message;
        hist.SourceEnum = HistSourceEnum.Approval;
        hist.ContractAdditiveId = docBaseId;
        hist.LineId = lineId;
        hist.UserName = userName;
        hist.DateAdd = _connectionControl.DataConnection().GetServerDate();
        _contractAdditiveHistRepository.Add(hist);
    }

    private void CreatePurchaseOrder(ContractAdditive contractAdditive)
    {
        if (_settingRepository.GetSetting() == null)
        {
            throw new Exception();
        }
        Contract contract = _contractService.GetByKey(contractAdditive.ContractId);
        contract.IsConstumerContract();
    }
    /// <summary>
    /// Core approval. The additive must be PendingApproval or it throws. UpdateContract applies the
    /// changes for the additive's type, then the status becomes Approved and the SBO lines are
    /// closed. A sales order may be inserted, the contract is saved, and lines created for the
    /// additive are linked back to it. Balance entries are appended for Service and
    /// ReactivationAdditive lines. Totals are refreshed, both documents are saved, and one history
    /// entry is written.
    /// </summary>
    private void ApproveContractAdditive(int docId, string userName, string comments)
    {
        ContractAdditive additive = _contractAdditiveRepository.GetByKeyAllLines(docId);
        Contract contract = _contractService.GetByKey(additive.ContractId);
        _contractService.UpdateStatusActive(contract);
        if (additive.StatusEnum != ContractStatusEnum.PendingApproval)
        {
            throw new Exception("Aditivo não pode ser aprovado, somente aditivos pendentes de aprovação podem ser aprovados.");
        }
        UpdateContract(additive, contract);
        additive.StatusEnum = ContractStatusEnum.Approved;
        additive.ApprovalByEnum = SourceApplicationEnum.ContractWeb;
        CloseDocAndInsertSalesOrder(additive, contract);
        CheckIfNeedDocument(additive);
        _contractService.Update(contract, false);
        foreach (var item in additive.Lines)
        {
            if (item.ContractLineTemp != null)
            {
                item.ContractLineId = item.ContractLineTemp.Id;
                // Reactivation additives also produce new contract lines, so they need the same
                // starting balance as service lines.
                if (ContractAdditiveTypeEnum.Service == item.TypeEnum || ContractAdditiveTypeEnum.ReactivationAdditive == item.TypeEnum)
                {
                    _contractLineBalanceService.Append(item.ContractLineTemp);
                }
            }
        }
        _contractService.UpdateAdditiveTotal(contract, additive);
        _contractRepository.Update(contract);
        _contractAdditiveRepository.Update(additive);
        // This overload stores no user name. When comments is null, a fixed approval message is
        // used.
        AddHist(comments ?? "O aditivo foi atualizado para aprovado", additive.Id);
    }

    /// <summary>
    /// Delegates to the repository's own Add overload, which takes the source, message, document id
    /// and line id.
    /// </summary>
    private void AddHist(string message, int docBaseId, int lineId = 0)
    {
        _contractAdditiveHistRepository.Add(HistSourceEnum.Approval, message, docBaseId, lineId);
    }

    /// <summary>
    /// The SBO document lines are closed before the sales-order check runs.
    /// </summary>
    private void CloseDocAndInsertSalesOrder(ContractAdditive additive, Contract contract)
    {
        _contractAdditiveService.CloseLinesOfDocumentSbo(contract, additive);
        InsertSalesOrderAutomatically(contract, additive);
    }

    /// <summary>
    /// Inserts a sales order only when all five conditions hold: the additive is approved, it is a
    /// service additive, the ReleaseDeliveryWhenApprovingAdditive setting is on, the contract is a
    /// customer contract, and the contract has no sales order attached yet. If any one fails,
    /// nothing happens.
    /// </summary>
    public void InsertSalesOrderAutomatically(Contract contract, ContractAdditive contractAdditive)
    {
        Setting setting = _settingRepository.GetSetting();
        if (contractAdditive.IsAproved() && contractAdditive.IsServiceAdditive() &&
            Verify.IsBool(setting.ReleaseDeliveryWhenApprovingAdditive) &&
                           contract.IsConstumerContract() && !contract.HasSalesOrderAtached())
        {
            _contractService.InsertSalesOrder(contract);
        }
    }

    /// <summary>
    /// Chooses how the contract changes from the additive's type. Readjust and Service share one
    /// handler, and None leaves the contract untouched. Any other type throws. The DateConclusion
    /// handler and the line-building handlers only change the in-memory contract, and the caller
    /// saves it. The business-partner and multiple-adjustment handlers save the contract
    /// themselves.
    /// </summary>
    public void UpdateContract(ContractAdditive contractAdditive, Contract contract)
    {
        switch (contractAdditive.TypeEnum)
        {
            case ContractAdditiveTypeEnum.DateConclusion:
                UpdateContractDateConclusion(contractAdditive, contract);
                break;
            case ContractAdditiveTypeEnum.Readjust:
            case ContractAdditiveTypeEnum.Service:
                UpdateContractService(contractAdditive, contract);
                break;
            case ContractAdditiveTypeEnum.ReactivationAdditive:
                UpdateContractReactivationAdditive(contractAdditive, contract);
                break;
            case ContractAdditiveTypeEnum.MultipleAdjustments:
                UpdateContractMultipleAdjustments(contractAdditive, contract);
                break;
            case ContractAdditiveTypeEnum.BusinessPartnerChange:
                UpdateContractBusinessPartnerChange(contractAdditive, contract);
                break;
            case ContractAdditiveTypeEnum.None:
                break;
            default:
                throw new Exception("Aprovação não Implementada!");
        }
    }

    /// <summary>
    /// The linked-document validation runs before the card code and name are overwritten, so a
    /// failure leaves the contract unchanged. For customer contracts whose partner record asks for
    /// an apportionment change, only lines with partial or no disagreement get new installments and
    /// a default apportionment.
    /// </summary>
    private void UpdateContractBusinessPartnerChange(ContractAdditive contractAdditive, Contract contract)
    {
        var additiveBusinessPartner = _contractAdditiveBusinessPartnerService.GetByContractAditive(contractAdditive.Id);
        _contractAdditiveBusinessPartnerService.ValidateDocLinkedContract(contract.Id, contractAdditive.Id);
        contract.CardCode = additiveBusinessPartner.NewCardCode;
        contract.CardName = additiveBusinessPartner.NewCardName;
        if (contract.IsConstumerContract() && additiveBusinessPartner.IsChangeApportionment())
        {
            var contractLines = contract.Lines.Where(c => _contractLineService.IsDisagreementParcialOrNone(c));
            foreach (var contractLine in contractLines)
            {
                _contractAdditiveService.UpdateInstallmentsBusinessPartner(contractLine, additiveBusinessPartner);
                _contractAdditiveService.CreateDefaultApportionmentIfNecessary(contractLine, contract, additiveBusinessPartner);
            }
        }
        _contractService.Update(contract, false);
    }

    /// <summary>
    /// Each Chk flag on the MultipleAdjustments record controls its own field, so only the selected
    /// changes are applied. The header GroupNum changes only for customer contracts, while line
    /// GroupNum follows the flag alone. AccountsForParticipation becomes true for any nonzero
    /// ChkAccountsForParticipation.
    /// </summary>
    private void UpdateContractMultipleAdjustments(ContractAdditive contractAdditive, Contract contract)
    {
        if (contractAdditive.MultipleAdjustments.IsChkCompanyId())
        {
            contract.CompanyId = contractAdditive.MultipleAdjustments.NewCompanyId;
        }
        if (contract.IsConstumerContract() && contractAdditive.MultipleAdjustments.IsChkPaymentTerms())
        {
            contract.GroupNum = contractAdditive.MultipleAdjustments.NewPaymentTerms;
        }
        if (contractAdditive.MultipleAdjustments.IsChkPayMethod())
        {
            contract.PaymentMethod = contractAdditive.MultipleAdjustments.NewPayMethod;
        }
        if (contractAdditive.MultipleAdjustments.IsChkAsForParticipation())
        {
            contract.AccountsForParticipation = contractAdditive.MultipleAdjustments.ChkAccountsForParticipation != 0;
        }
        // The loop over lines runs only when payment terms or the company changed, because no
        // other adjustment touches line data.
        if (contractAdditive.MultipleAdjustments.IsChkPaymentTerms() || contractAdditive.MultipleAdjustments.IsChkCompanyId())
        {
            foreach (var contractLine in contract.Lines)
            {
                if (contractAdditive.MultipleAdjustments.IsChkPaymentTerms())
                {
                    contractLine.GroupNum = contractAdditive.MultipleAdjustments.NewPaymentTerms;
                }
                if (contractAdditive.MultipleAdjustments.IsChkCompanyId())
                {
                    contractLine.WhsCode = contractAdditive.MultipleAdjustments.NewWhsCode;
                }
                // On a company change in a customer contract, open installments get the new
                // warehouse while installments in any other state keep theirs. Every apportionment
                // gets both the new company and the new warehouse.
                if (contract.IsConstumerContract() && contractAdditive.MultipleAdjustments.IsChkCompanyId())
                {
                    var installments = GetInstallments(contractLine);
                    foreach (var installment in installments)
                    {
                        if (installment.IsOpen())
                        {
                            installment.WhsCode = contractAdditive.MultipleAdjustments.NewWhsCode;
                        }
                    }
                    foreach (var item in contractLine.Apportionments)
                    {
                        item.CompanyId = contractAdditive.MultipleAdjustments.NewCompanyId;
                        item.WhsCode = contractAdditive.MultipleAdjustments.NewWhsCode;
                    }
                }
            }
        }
        _contractService.Update(contract, false);
    }

    /// <summary>
    /// Loads every installment stored for the contract line, whatever its state, keyed by the
    /// line's id.
    /// </summary>
    private List<Installment> GetInstallments(ContractLine contractLine)
    {
        return _installmentRepository.GetAllInstallmentsByContractLineId(contractLine.Id);
    }

    /// <summary>
    /// Adds new contract lines from a reactivation additive inside the scope returned by
    /// StartTrans. Only two kinds of line are copied: lines that come from the additive and are
    /// new, or readjustment lines. The condition reads as (IsSourceAdditive and IsNewAdditive) or
    /// IsReadjustment. A null Lines collection throws before any line is built.
    /// </summary>
    private void UpdateContractReactivationAdditive(ContractAdditive contractAdditive, Contract contract)
    {
        using (IConnectionControl scope = _connectionControl.StartTrans())
        {
            ContextoDoBanco dbConnection = scope.DataConnection();
            Setting setting = _settingRepository.GetSetting();
            // Whether new lines start liberated depends on the contract kind and on the matching
            // release setting. It is read once for the whole additive.
            bool release = ReleaseLines(contract, setting);
            if (contractAdditive.Lines == null)
            {
                throw new Exception("Item de aditivo não definido");
            }
            foreach (var line in contractAdditive.Lines)
            {
                if (line.IsSourceAdditive() && line.IsNewAdditive() || line.IsReadjustment())
                {
                    ContractLine contractLine = _contractAdditiveService.CreateContractLineFromAdditiveLine(line);
                    if (release)
                    {
                        SetRealiseByContract(contract, contractLine);
                    }
                    UpdateOldContractLineToReadjusted(contract, line);
                    if (contract.IsConstumerContract() || contract.IsProviderContract())
                    {
                        // A line billed by contract must bring its installments; an empty list
                        // throws and stops the whole additive. Lines billed any other way may have
                        // none.
                        if (line.IsBillingByContract() && line.Installments.Count == 0)
                        {
                            throw new Exception("Parcelas não definidas");
                        }
                        List<Installment> installments = new List<Installment>();
                        foreach (var installment in line.Installments)
                        {
                            Installment installmentDB = CreateInstallment(installment, line, contract);
                            installmentDB.ContractLineId = contractLine.Id;
                            installments.Add(installmentDB);
                        }
                        foreach (var apportionment in line.Apportionments)
                        {
                            Apportionment apportionmentDB = CreateApportionment(apportionment);
                            // Every apportionment takes the current effective date of the
                            // contract's first existing line, at the server date. First() throws
                            // if the contract has no lines.
                            apportionmentDB.EffectiveDate = _apportionmentRepository.GeteCurrentEffectiveDate(contract.Id, contract.Lines.First().Id, dbConnection.GetServerDate());
                            contractLine.Apportionments.Add(apportionmentDB);
                        }
                        SetInstallments(installments, contractLine);
                        CreateContractLineItemsByAdditiveLines(line, contractLine);
                        CreateContractLineSaleRepRanges(line, contractLine);
                        CreateContractLineLimitValue(line, contractLine);
                    }
                    // User-field values are copied for every created line, whatever the contract
                    // type.
                    FillUserFieldsOnContractLineFromAdditiveLine(contractLine, line);
                    contract.Lines.Add(contractLine);
                }
            }
            AddDocumentsInContract(contract, contractAdditive);
            UpdateDateConclusionSourceAdditive(contract, contractAdditive);
        }
    }

    /// <summary>
    /// Example: a provider contract returns true only when ReleaseServWhenApprovedProviderAdditive
    /// is on. A customer contract checks ReleaseServWhenApprovedCustomerAdditive instead. A
    /// contract of neither kind returns false.
    /// </summary>
    private bool ReleaseLines(Contract contract, Setting setting)
    {
        return (Verify.IsBool(setting.ReleaseServWhenApprovedProviderAdditive) && contract.IsProviderContract()) ||
            (Verify.IsBool(setting.ReleaseServWhenApprovedCustomerAdditive) && contract.IsConstumerContract());
    }

    /// <summary>
    /// A customer line is liberated only if the contract's CanLiberateCustomerLine allows it. Lines
    /// of any other contract are always liberated.
    /// </summary>
    private void SetRealiseByContract(Contract contract, ContractLine contractLine)
    {
        if (contract.IsConstumerContract())
        {
            contractLine.Liberated = contract.CanLiberateCustomerLine(contractLine);
        }
        else
        {
            contractLine.Liberated = true;
        }
    }

    /// <summary>
    /// Skipped unless the additive line can use expression parameters. The line's Negotiations are
    /// reloaded from the repository, replacing what was in memory. Each one is copied with its
    /// dates, value and type.
    /// </summary>
    private void CreateContractLineLimitValue(ContractAdditiveLine line, ContractLine contractLine)
    {
        if (!line.CanUseExpressionParam())
        {
            return;
        }
        line.Negotiations = _additiveLineNegotiationRepository.GetAllByAdditiveLineId(line.Id);
        foreach (var item in line.Negotiations)
        {
            ContractLineNegotiation contractLineNegotiation = new();
            contractLineNegotiation.EffectiveDateInitial = item.EffectiveDateInitial;
            contractLineNegotiation.EffectiveDateFinal = item.EffectiveDateFinal;
            contractLineNegotiation.NegotiatedValue = item.NegotiatedValue;
            contractLineNegotiation.NegotiationType = item.NegotiationType;
            contractLine.Negotiations.Add(contractLineNegotiation);
        }
    }

    /// <summary>
    /// Sale-rep ranges are reloaded from the repository by additive line id. Each range's effective
    /// dates are validated before it is copied, so one bad range throws and stops the copy.
    /// </summary>
    private void CreateContractLineSaleRepRanges(ContractAdditiveLine line, ContractLine contractLine)
    {
        line.SaleRepRanges = _additiveLineSaleRepRangeRepository.GetSaleRepRangeByAdditiveLineId(line.Id);
        foreach (var item in line.SaleRepRanges)
        {
            _additiveLineSaleRepRangeService.ValidEffectiveDates(item);
            ContractLineSaleRepRange contractLineSaleRepRange = new();
            contractLineSaleRepRange = _additiveLineSaleRepRangeService.FillByBy(item);
            contractLine.SaleRepRanges.Add(contractLineSaleRepRange);
        }
    }

    /// <summary>
    /// Reads the additive line's items from the service by its id and appends a converted copy of
    /// each one to the contract line.
    /// </summary>
    private void CreateContractLineItemsByAdditiveLines(ContractAdditiveLine line, ContractLine contractLine)
    {
        var contractAdditiveLineItems = _contractAdditiveLineService.GetLineItemsByAdditiveLineId(line.Id);
        foreach (var item in contractAdditiveLineItems)
        {
            CreateContractLineItemByAdditiveLine(item, contractLine);
        }
    }

    private void CreateContractLineItemByAdditiveLine(ContractAdditiveLineItem item,
        ContractLine contractLine)
    {
        var lineItem = _contractAdditiveLineService.FillByAdditiviLineItem(item);
        contractLine.LineItems.Add(lineItem);
    }

    /// <summary>
    /// InstallmentsTotal is set to the size of the list passed in, not to the resulting collection
    /// size. Example: adding 12 installments sets it to 12.
    /// </summary>
    public void SetInstallments(List<Installment> listOfInstallments, ContractLine contractLine)
    {
        contractLine.InstallmentsTotal = listOfInstallments.Count;
        contractLine.Installments.AddRange(listOfInstallments);
    }
    /// <summary>
    /// Copies an additive installment into a new open installment. DateAdd comes from the local
    /// clock, and the card code and name come from the contract. Reference dates are copied only
    /// when valid, otherwise the defaults stay.
    /// </summary>
    public Installment CreateInstallment(InstallmentContractAdditive item, ContractAdditiveLine line, Contract contract)
    {
        var installment = new Installment();
        installment.DateAdd = DateTime.Now;
        installment.DueDate = item.DueDate;
        installment.BillingTypeEnum = item.BillingTypeEnum;
        installment.ContractId = item.ContractId;
        installment.DateBilling = item.BillingDate;
        installment.DocTotal = item.DocTotal;
        installment.MinimumValue = item.MinimumValueOfInstallment;
        installment.SetOpen();
        installment.ItemCode = item.ItemCode;
        installment.ItemName = item.ItemName;
        installment.WhsCode = line.WhsCode;
        installment.RecurrenceTypeEnum = item.RecurrenceTypeEnum;
        // The source is stored as the integer value of LineSourceNum.Additive.
        installment.SourceId = (int)LineSourceNum.Additive;
        installment.Sequence = item.Sequence;
        installment.CardCode = contract.CardCode;
        installment.CardName = contract.CardName;
        if (item.ReferenceDateInitial.IsValidDate())
        {
            installment.ReferenceDateInitial = item.ReferenceDateInitial;
        }
        if (item.ReferenceDateFinal.IsValidDate())
        {
            installment.ReferenceDateFinal = item.ReferenceDateFinal;
        }
        installment.DaysForProrated = item.DaysForProrated;
        installment.DiscPercent = item.DiscPercent;
        return installment;
    }
    /// <summary>
    /// Plain field copy; EffectiveDate is not set here and is filled in by the callers.
    /// </summary>
    public Apportionment CreateApportionment(ContractAdditiveApportionment item)
    {
        return new Apportionment()
        {
            LineNum = item.LineNum,
            CardCode = item.CardCode,
            CardName = item.CardName,
            CompanyId = item.CompanyId,
            ContractId = item.ContractId,
            ContractLineId = item.ContractLineId,
            ItemCode = item.ItemCode,
            ItemName = item.ItemName,
            Percentage = item.Percentage,
            PriceUnit = item.PriceUnit,
            Quantity = item.Quantity,
            Usages = item.Usages,
            Value = item.Value,
            WhsCode = item.WhsCode,
            AlternativeItemName = item.AlternativeItemName,
        };
    }
    /// <summary>
    /// Builds an unsaved contract line from an additive line. Int flags become booleans by testing
    /// != 0. Optional values are copied only when present: PrjCode when not empty, DueDateBase,
    /// BirthdayDate and ReferenceDate when set and not DateTime.MinValue. A MinValue BirthdayDate
    /// becomes null. Readjusted always starts false.
    /// </summary>
    public ContractLine CreateContractLineFromAdditiveLine(ContractAdditiveLine line)
    {
        var contractLine = new ContractLine();
        contractLine.ItemCode = line.ItemCode;
        contractLine.ItemName = line.ItemName;
        contractLine.Quantity = line.Quantity;
        contractLine.PriceUnit = line.PriceUnit;
        contractLine.SourceEnum = LineSourceNum.Additive;
        contractLine.ContractAdditiveId = line.ContractAdditiveId;
        contractLine.TaxRate = line.TaxRate;
        contractLine.UsageId = line.UsageId;
        contractLine.MeasureUnitId = line.MeasureUnitId;
        contractLine.OcrCode = line.OcrCode;
        contractLine.OcrCode2 = line.OcrCode2;
        contractLine.OcrCode3 = line.OcrCode3;
        contractLine.OcrCode4 = line.OcrCode4;
        contractLine.OcrCode5 = line.OcrCode5;
        contractLine.WhsCode = line.WhsCode;
        if (!line.PrjCode.IsNullOrEmpty())
        {
            contractLine.PrjCode = line.PrjCode;
        }
        contractLine.SlpCode = line.SlpCode;
        if (line.DueDate != null && line.DueDate != DateTime.MinValue)
        {
            contractLine.DueDateBase = line.DueDate.Value;
        }
        contractLine.BillingTypeEnum = line.BillingTypeEnum;
        contractLine.RecurrenceTypeEnum = line.RecurrenceTypeEnum;
        contractLine.MeasurementById = line.MeasurementById;
        contractLine.BirthdayDate = line.BirthdayDate != null && line.BirthdayDate != DateTime.MinValue ?
            line.BirthdayDate : null;
        contractLine.FinancialIndexId = line.FinancialIndexId;
        contractLine.Readjusted = false;
        contractLine.QuotationLineNum = line.QuotationLineNum;
        contractLine.Segment = line.Segment;
        contractLine.ByParticipation = line.ByParticipation != 0;
        contractLine.ParticipationPercent = line.ParticipationPercent;
        contractLine.LineProcessType = line.LineProcessType;
        contractLine.ReadjustmentValueType = line.ReadjustmentValueType;
        contractLine.UseListItems = line.UseListItems;
        // The new line points back through ContractLineRefId to whatever AdditiveLineRefId the
        // additive line holds.
        contractLine.ContractLineRefId = line.AdditiveLineRefId;
        contractLine.CalculationTypeEnum = line.CalculationTypeEnum;
        // True whenever ReferenceDate differs from DateTime.MinValue, so an unset date is not
        // copied.
        if (DateTime.MinValue.Equals(line.ReferenceDate).Equals(false))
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

        return contractLine;
    }

    /// <summary>
    /// Runs only when ExtendToBillingDate is on and the additive is a service additive. It can only
    /// move DateConclusion later, never earlier. Example: if a line's latest installment billing
    /// date falls after the current conclusion, that billing date (time dropped) becomes the new
    /// conclusion.
    /// </summary>
    public void UpdateDateConclusionSourceAdditive(Contract contract, ContractAdditive contractAdditive)
    {
        var setting = _settingRepository.GetSetting();
        if (!setting.ExtendToBillingDate.IsBool() || !contractAdditive.IsServiceAdditive())
        {
            return;
        }
        foreach (var line in contractAdditive.Lines)
        {
            // Lines with a null or empty installment collection are skipped, so Max is never
            // called on an empty sequence.
            if (!line.Installments.IsNullOrZero() && !line.Installments.Count.IsNullOrZero())
            {
                var maxBilling = line.Installments.Max(c => c.BillingDate).Date;
                if (maxBilling > contract.DateConclusion)
                {
                    contract.DateConclusion = maxBilling;
                }
            }
        }
    }

    /// <summary>
    /// DateTime.MinValue means "not given". NewDate and NewDateEnd are applied independently, so an
    /// additive can change only the conclusion date, only the end date, or both.
    /// </summary>
    private void UpdateContractDateConclusion(ContractAdditive contractAdditive, Contract contract)
    {
        ContractAdditiveDateConclusion contractAdditiveDateConclusion = _contractAdditiveDateConclusionRepository.GetByContractAditive(contractAdditive.Id);
        if (contractAdditiveDateConclusion.NewDate != DateTime.MinValue ||
            contractAdditiveDateConclusion.NewDateEnd != DateTime.MinValue)
        {
            if (contractAdditiveDateConclusion.NewDate != DateTime.MinValue)
            {
                contract.DateConclusion = contractAdditiveDateConclusion.NewDate;
            }
            if (contractAdditiveDateConclusion.NewDateEnd != DateTime.MinValue)
            {
                contract.DateEnd = contractAdditiveDateConclusion.NewDateEnd;
            }
        }
    }

    /// <summary>
    /// Applies Service and Readjust additives inside the StartTrans scope. Each line follows one of
    /// three paths. A line that updates an existing contract line has its balance appended and its
    /// installments recomputed. A new or readjustment line becomes a new contract line. Any other
    /// line must match an existing contract line, which is saved again.
    /// </summary>
    private void UpdateContractService(ContractAdditive contractAdditive, Contract contract)
    {
        using (IConnectionControl scope = _connectionControl.StartTrans())
        {
            ContextoDoBanco dbConnection = scope.DataConnection();
            Setting setting = _settingRepository.GetSetting();
            bool release = ReleaseLines(contract, setting);
            if (contractAdditive.Lines == null)
            {
                throw new Exception("Item de aditivo não definido");
            }
            // Only Readjust additives are blocked by measurement lines on the same contract lines;
            // Service additives skip this check.
            if (contractAdditive.TypeEnum == ContractAdditiveTypeEnum.Readjust)
                CheckIfExistPendingMeasurement(contractAdditive, contract);
            foreach (var line in contractAdditive.Lines)
            {
                if (line.IsValidUpdateContractLine())
                {
                    var firstLine = GetFirstLine(contract, line);
                    // The previous birthday date is captured before UpdateBirthdayDate overwrites
                    // it, so the installment recalculation gets the old date.
                    var oldBirthDate = firstLine.BirthdayDate;
                    if (line.IsReadjustment() && !line.IsBillingByLineValue())
                    {
                        // Readjusting a line not billed by line value moves its birthday date. The
                        // additive line's BirthdayDate.Value throws if it is null.
                        UpdateBirthdayDate(firstLine, line.BirthdayDate.Value);
                    }
                    _contractLineBalanceService.Append(line, firstLine);
                    UpdateInstallmentsOfLines(line, firstLine, contract, oldBirthDate, contractAdditive);
                }
                else if (line.IsSourceAdditive() && line.IsNewAdditive() || line.IsReadjustment())
                {
                    ContractLine contractLine = _contractAdditiveService.CreateContractLineFromAdditiveLine(line);
                    if (release)
                    {
                        SetRealiseByContract(contract, contractLine);
                    }
                    UpdateOldContractLineToReadjusted(contract, line);
                    if (contract.IsConstumerContract() || contract.IsProviderContract())
                    {
                        if (line.IsBillingByContract() && line.Installments.Count == 0)
                        {
                            throw new Exception("Parcelas não definidas");
                        }
                        List<Installment> installments = new List<Installment>();
                        foreach (var installment in line.Installments)
                        {
                            Installment installmentDB = CreateInstallment(installment, line, contract);
                            installmentDB.ContractLineId = contractLine.Id;
                            installments.Add(installmentDB);
                        }
                        foreach (var apportionment in line.Apportionments)
                        {
                            Apportionment apportionmentDB = CreateApportionment(apportionment);
                            apportionmentDB.EffectiveDate = _apportionmentRepository.GeteCurrentEffectiveDate(contract.Id, contract.Lines.First().Id, dbConnection.GetServerDate());
                            contractLine.Apportionments.Add(apportionmentDB);
                        }
                        SetInstallments(installments, contractLine);
                        CreateContractLineItemsByAdditiveLines(line, contractLine);
                        CreateContractLineSaleRepRanges(line, contractLine);
                        CreateContractLineLimitValue(line, contractLine);
                    }
                    FillUserFieldsOnContractLineFromAdditiveLine(contractLine, line);
                    contract.Lines.Add(contractLine);
                }
                else
                {
                    // The fallback path requires the contract line to exist and throws otherwise.
                    // It then saves that line as it is.
                    ContractLine contractLine = contract.Lines.FirstOrDefault(c => c.Id == line.ContractLineId);
                    if (contractLine == null)
                    {
                        throw new Exception("Linha do contrato corresponte a linha do aditivo não foi encontrada");
                    }
                    _contractLineRepository.Update(contractLine);
                }
            }
            AddDocumentsInContract(contract, contractAdditive);
            UpdateDateConclusionSourceAdditive(contract, contractAdditive);
        }
    }

    /// <summary>
    /// Reads the user-field definitions of contract lines, then the column values stored for this
    /// additive line in its prefixed table, keyed by the line's Id. Both are attached to the new
    /// contract line.
    /// </summary>
    private void FillUserFieldsOnContractLineFromAdditiveLine(ContractLine contractLine, ContractAdditiveLine line)
    {
        var tableName = AddonHelper.AddonPrefix(nameof(ContractAdditiveLine));
        var userFields = _userFieldDRepository.GetUserFields(ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Line);
        var columns = _userFieldDLinkedTableService.GetUserFieldColumns(userFields, tableName, nameof(line.Id), line.Id);
        contractLine.UserFieldColumns = columns;
        contractLine.UserFields = userFields;
    }

    /// <summary>
    /// Adds one new contract document for each document on the additive, together with its
    /// attachments.
    /// </summary>
    public void AddDocumentsInContract(Contract contract, ContractAdditive contractAdditive)
    {
        foreach (var contractAdditiveDocument in contractAdditive.Docs)
        {
            ContractDocument contractDocument = CreateContractDocument(contractAdditiveDocument, contract);
            contract.Documents.Add(contractDocument);
        }
    }

    /// <summary>
    /// Attachments read from the repository are appended to the additive document's own collection,
    /// so calling this twice for one document duplicates them. Each archive's file is loaded into
    /// memory, and its bytes are copied onto the new contract attachment.
    /// </summary>
    private ContractDocument CreateContractDocument(ContractAdditiveDocument contractAdditiveDocument,
        Contract contract)
    {
        contractAdditiveDocument.Attachments.AddRange(
            _contractAdditiveDocumentAttachRepository.GetAll(contractAdditiveDocument.Id).ToList());
        var contractDocument = new ContractDocument();
        contractDocument.ContractId = contract.Id;
        contractDocument.Description = contractAdditiveDocument.Description;
        contractDocument.NeedAttach = contractAdditiveDocument.NeedAttach;
        contractDocument.NeedAttachInTheLastMeasurement = contractAdditiveDocument.NeedAttachInTheLastMeasurement;
        foreach (var attachment in contractAdditiveDocument.Attachments)
        {
            var archive = _archiveRepository.GetByKey(attachment.ArchiveId);
            archive.GetFileMemoryFromFile();
            attachment.Archive = archive.FileMemory;

            ContractDocumentAttach contractDocumentAttach = new();
            contractDocumentAttach.FileName = attachment.FileName;
            contractDocumentAttach.ExtensionFile = attachment.ExtensionFile;
            contractDocumentAttach.ArchiveId = attachment.ArchiveId;
            contractDocumentAttach.Archive = attachment.Archive;
            contractDocument.Attachments.Add(contractDocumentAttach);
        }
        return contractDocument;
    }

    /// <summary>
    /// For a readjustment line, the contract line being replaced is marked Readjusted. If the
    /// additive line is guaranteed, the old line loses its guarantee (flag false, sequence 0). The
    /// old line is saved immediately, unlike the new lines, which are saved with the contract.
    /// </summary>
    public void UpdateOldContractLineToReadjusted(Contract contract, ContractAdditiveLine additiveLine)
    {
        if (additiveLine.IsReadjustment())
        {
            ContractLine contractLine = GetFirstLine(contract, additiveLine);
            contractLine.Readjusted = true;
            if (additiveLine.IsGuaranteed())
            {
                contractLine.Guaranteed = false;
                contractLine.GuaranteedSeq = 0;
            }
            _contractLineRepository.Update(contractLine);
        }
    }

    /// <summary>
    /// Price-guarantee readjustments skip the check. Otherwise, any measurement line returned for
    /// the contract that shares a ContractLineId with an additive line throws. The message names
    /// that item and the contract id.
    /// </summary>
    private void CheckIfExistPendingMeasurement(ContractAdditive contractAdditive, Contract contract)
    {
        if (IsReadjustPriceGuarantee(contractAdditive))
        {
            return;
        }
        List<MeasurementLine> measurementLines = _measurementQuerysRepository.GetMeasurementLineByContract(contract.Id);
        foreach (var Additiveline in contractAdditive.Lines)
        {
            if (measurementLines.Exists(c => c.ContractLineId == Additiveline.ContractLineId))
            {
                throw new Exception($"Existe medição pedente de correção para o item [{Additiveline.ItemCode}] [{Additiveline.ItemName}] do contrato [{contract.Id}]!\nPor favor, corrigir antes de realizar esta operação.");
            }
        }
    }

    /// <summary>
    /// Additives by participation never touch installments. A Readjust additive recomputes
    /// installments from AdditiveNewTotalBalance. A service additive does the same only when the
    /// line has a nonzero AdditiveQuantity and is already linked to a contract line (ContractLineId
    /// not 0).
    /// </summary>
    public void UpdateInstallmentsOfLines(ContractAdditiveLine line, ContractLine contractLine, Contract contract, DateTime? oldBirthdayDate, ContractAdditive contractAdditive)
    {
        if (contractAdditive.TypeEnum == ContractAdditiveTypeEnum.Readjust && !contractAdditive.IsAdditiveByParticipation())
        {
            _readjustmentService.SetInstallmentsAndContractLine(line, contractLine, contract, line.AdditiveNewTotalBalance, oldBirthdayDate);
        }
        if (contractAdditive.IsAdditiveOfService() && line.AdditiveQuantity != 0 &&
            line.ContractLineId != 0 && !contractAdditive.IsAdditiveByParticipation())
        {
            _readjustmentService.SetInstallmentsAndContractLine(line, contractLine, contract, line.AdditiveNewTotalBalance, oldBirthdayDate);
        }
    }

    /// <summary>
    /// Marks the line as readjusted, sets the new birthday date, and saves the line right away.
    /// </summary>
    public void UpdateBirthdayDate(ContractLine contractLine, DateTime newBirthdayDate)
    {
        contractLine.Readjusted = true;
        contractLine.BirthdayDate = newBirthdayDate;
        _contractLineRepository.Update(contractLine);
    }

    /// <summary>
    /// True only when the readjust type is PriceGuarantee; the additive's TypeEnum is not
    /// consulted.
    /// </summary>
    public bool IsReadjustPriceGuarantee(ContractAdditive contractAdditive) =>
        contractAdditive.ContractAdditiveReadjustTypeEnum == ContractAdditiveReadjustTypeEnum.PriceGuarantee;

    /// <summary>
    /// Returns the contract line whose Id equals the additive line's ContractLineId. It throws a
    /// message naming the line and contract when none matches.
    /// </summary>
    public ContractLine GetFirstLine(Contract contract, ContractAdditiveLine line)
    {
        ContractLine firstLine = contract.Lines.FirstOrDefault(c => c.Id == line.ContractLineId);
        if (firstLine == null)
        {
            throw new Exception($"Linha {line.ContractLineId} do contrato [{contract.Id}] não foi encontrada");
        }
        return firstLine;

    }

    /// <summary>
    /// Accepts only a PendingApproval additive. It sets PendingCorrection and saves it; the caller
    /// writes the history entry.
    /// </summary>
    private void CorrectionContractAdditive(int docId, string userName)
    {
        ContractAdditive contractAdditive = _contractAdditiveRepository.GetByKeyAllLines(docId);
        if (!ContractStatusEnum.PendingApproval.Equals(contractAdditive.StatusEnum))
        {
            throw new Exception(MessageService.Message(MessageSystem.ContractAdditiveNotPending));
        }
        CheckIfNeedDocument(contractAdditive);
        contractAdditive.StatusEnum = ContractStatusEnum.PendingCorrection;
        CreatePurchaseOrder(contractAdditive);
        _contractAdditiveRepository.Update(contractAdditive);
    }


    private void CheckIfNeedDocument(ContractAdditive contractAdditive, int contractId = 0)
    {
    }
    #region Balance Line
    /// <summary>
    /// Each line is handled separately, and the contract-closing check runs once after every line.
    /// </summary>
    private void DeuctedBalanceContractLine(ContractAdditive doc)
    {
        foreach (var item in doc.Lines)
        {
            CheckifExistsEnoughBalance(item);
            Deducted(item);
        }
        UpdateStatusContractIfAmountFinalized(doc);
    }

    /// <summary>
    /// Applies only to provider contracts set to close when their balance reaches zero. A second,
    /// freshly loaded contract instance is closed if nothing is pending, and is then saved.
    /// </summary>
    private void UpdateStatusContractIfAmountFinalized(ContractAdditive doc)
    {
        Contract contract = _contractService.GetByKey(doc.ContractId);
        if (contract.ContractTypeEnum == ContractTypeEnum.Provider && contract.IsCloseWhenBalanceIsZero())
        {
            Contract contractToBilling = _contractService.GetByKey(doc.ContractId);
            _contractService.CloseContractIfNotPending(contractToBilling, false);
            _contractService.Update(contractToBilling, false);
        }
    }

    public void Deducted(ContractAdditiveLine pContractAdditiveLine)
    {
        ContractLineBalance balance = new ContractLineBalance();
        _contractLineRepository.GetByKey(pContractAdditiveLine.ContractLineId);
        // Fills the reference fields on the new balance record from the additive line.
        SetBalanceReference(pContractAdditiveLine, balance);
    }

    /// <summary>
    /// The balance's base type is Billing when the contract line is set for billing, and Additive
    /// otherwise. BaseId always points to the additive.
    /// </summary>
    public void SetBalanceReference(ContractAdditiveLine pContractAdditive, ContractLineBalance pBalance)
    {
        ContractLine line = _contractLineRepository.GetByKey(pContractAdditive.ContractLineId);
        pBalance.ContractLineId = pContractAdditive.ContractLineId;
        pBalance.DateAdd = DateTime.Now;
        if (line.IsToBilling())
        {
            pBalance.BaseTypeEnum = BalanceLineTypeEnum.Billing;
        }
        else
        {
            pBalance.BaseTypeEnum = BalanceLineTypeEnum.Additive;
        }
        pBalance.BaseId = pContractAdditive.ContractAdditiveId;
    }

    /// <summary>
    /// Records an outgoing movement only: the In values are zeroed, and the quantity and amount go
    /// to the Out fields before the balance is computed and stored.
    /// </summary>
    public void DeductedBalance(ContractLine pContractLine, ContractLineBalance pBalance,
      decimal pQuantity, decimal pAmount)
    {
        pBalance.QuantityIn = 0;
        pBalance.QuantityOut = pQuantity;
        pBalance.AmountIn = 0;
        pBalance.AmountOut = pAmount;
        UpdateBalance(pContractLine, pBalance);
    }

    /// <summary>
    /// While the contract is PendingApproval, the new balance takes its In values as they are.
    /// After that, it is a running total from the previous record. The balance is stored first,
    /// then copied onto the contract line.
    /// </summary>
    public void UpdateBalance(ContractLine pContractLine, ContractLineBalance pBalance)
    {
        Contract contract = _contractService.GetByKey(pContractLine.ContractId);
        if (contract.ContractStatusEnum == ContractStatusEnum.PendingApproval)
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
    /// The contract line's balance fields always mirror the latest stored balance record, and the
    /// line is saved immediately.
    /// </summary>
    public void UpdateContractLine(ContractLine pContractLine, ContractLineBalance pBalance)
    {
        pContractLine.QuantityBalance = pBalance.Quantity;
        pContractLine.LineTotalBalance = pBalance.Amount;
        _contractLineRepository.Update(pContractLine);
    }

    /// <summary>
    /// Runs before the new record is added, so the last stored record is the previous one. Example:
    /// last Quantity 100 and Amount 10000, with QuantityOut 20 and AmountOut 2000, gives 80 and
    /// 8000.
    /// </summary>
    public void SetQuantityAndAmount(ContractLineBalance pBalance)
    {
        ContractLineBalance lastBalance = GetLastByContractLine(pBalance.ContractLineId);
        pBalance.Quantity = lastBalance.Quantity + pBalance.QuantityIn - pBalance.QuantityOut;
        pBalance.Amount = lastBalance.Amount + pBalance.AmountIn - pBalance.AmountOut;
    }

    public void CheckifExistsEnoughBalance(ContractAdditiveLine pContractAdditiveLine)
    {
    }

    /// <summary>
    /// The record with the highest Id counts as the latest. A line with no records yet starts from
    /// a zero balance, so its first movement is its own total.
    /// </summary>
    public ContractLineBalance GetLastByContractLine(int pContractLineId)
    {
        var lineBalances = _contractLineBalanceRepository.GetAllByContractLineId(pContractLineId).OrderBy(pC => pC.Id);

        if (lineBalances.Any())
        {
            return lineBalances.Last();
        }
        return new ContractLineBalance()
        {
            Amount = 0,
            Quantity = 0
        };
    }
    #endregion Balance Line
    #endregion Private Methods

    /// <summary>
    /// Approves by document id, then runs user validation and writes a history entry that carries
    /// the user name. If comments is null, a stock message is stored.
    /// </summary>
    public void SetDocToApproved(int docBaseId, string userName, string comments)
    {
        ApproveContractAdditive(docBaseId, userName, comments);
        _userValidationService.ExecuteValidation(ValidationPlaceEnum.Measurement, docBaseId, TransactionType.Add);
        AddHist(userName, comments ?? MessageService.Message(MessageSystem.MeasurementUpdatedToApproved), docBaseId);
    }
    /// <summary>
    /// Same as the flow-based SetDocToDisaproved, with raw arguments. Only a PendingApproval
    /// additive can be disapproved.
    /// </summary>
    public void SetDocToDisaproved(int docId, string userName, string comments)
    {
        ContractAdditive contractAdditive = _contractAdditiveRepository.GetByKeyAllLines(docId);
        if (contractAdditive.StatusEnum != ContractStatusEnum.PendingApproval)
        {
            throw new Exception(MessageService.Message(MessageSystem.CantReproveContractAdditiveNotPending));
        }
        Disapprove(contractAdditive);
        _contractAdditiveRepository.Update(contractAdditive);
        AddHist(userName, comments ?? MessageService.Message(MessageSystem.ContractAdditiveUpdatedToReproved), contractAdditive.Id);
    }
    /// <summary>
    /// Same sequence as the flow-based SetDocToInApproving, except the additive is loaded with
    /// GetByKey rather than GetByKeyAllLines.
    /// </summary>
    public void SetDocToInApproving(int docId, string userName)
    {
        ContractAdditive contractAdditive = _contractAdditiveRepository.GetByKey(docId);
        contractAdditive.SetPendingAprovation();
        DeduceIfPendingCorrection(contractAdditive);
        _contractAdditiveRepository.Update(contractAdditive);
        _userValidationService.ExecuteValidation(ValidationPlaceEnum.Measurement, contractAdditive.Id, TransactionType.Update);
        AddHist(userName, MessageService.Message(MessageSystem.MeasurementUpdatedToPending), docId);
    }

    /// <summary>
    /// Loads the additive by the given id and returns its DocTotal. It throws the not-found message
    /// when no additive has that id.
    /// </summary>
    public decimal GetQuanity(int docLineId)
    {
        var outEntity = _contractAdditiveRepository.GetByKeyAllLines(docLineId);
        if (outEntity == null)
        {
            throw new Exception(MessageService.Message(MessageSystem.ContractAdditiveNotFound, docLineId.ToString()));
        }
        return outEntity.DocTotal;
    }
}
