/*
 * Applies one batch adjustment to a single contract. It first validates the requested changes and
 * checks the contract for pending work. It then creates an approved additive of the
 * multiple-adjustments type and stores the adjustment and an optional date-conclusion record.
 * Finally it writes the chosen company, payment terms, payment method, participation flag or dates
 * back to a field-by-field copy of the contract and, when needed, to its lines, installments and
 * apportionments. Validation errors and exceptions are never thrown to the caller: each becomes a
 * history record kept in a list, while successes gather in another list.
 */
namespace ContractOne.Domain.Additivies;

using System.Collections.Generic;
using System.Linq;
using Contracts;
using Contracts.ContractLines;
using Contracts.ContractLines.Apportionments;
using Contracts.ContractLines.Installments;

using Contracts.Disagreement;
using Contracts.Patrimony;
using Measurements;
using Measurements.Exceptions;
using Common;
using System;
using ApplicationContext;
using ContractOne.Common.Localizations;
using Integrity;

public class ContractAdditiveMultipleAdjustmentService : IContractAdditiveMultipleAdjustmentService
{
    private readonly IContractAdditiveMultipleAdjustmentRepository      _contractAdditiveMultipleAdjustmentRepository;
    private readonly IContractService _contractService;
    private readonly IContractAdditiveMultipleAdjustmentHistoricService _contractAdditiveMultipleAdjustmentHistoricService;
    private readonly IApportionmentService _apportionmentService;
    private readonly IInstallmentService _installmentService;    
    private readonly IContractDownPaymentService _contractDownPaymentService;    
    private readonly IMeasurementService _measurementService;
    private readonly IDisagreementContractService _disagreementContractService;
    private readonly IStockPatrimonyService _stockPatrimonyService;
    private readonly IContractAdditiveDateConclusionService _contractAdditiveDateConclusionService;
    private readonly IContractAdditiveService _contractAdditiveService;
    private readonly IConnectedUser _connectedUser;
    private readonly IContractLineService _contractLineService;
    private readonly IServerDate _serverDate;
    /// <summary>
    /// Supplies the transaction scope started in AddContractAdditiveMultipleAdjustment; that scope
    /// is disposed when the method's try block ends.
    /// </summary>
    private readonly ITransactionControl _transactionControl;
    /// <summary>
    /// Accumulates the adjustments applied through this instance, one entry per contract that
    /// passed validation and was updated.
    /// </summary>
    public List<ContractAdditiveMultipleAdjustment> ContractAdditiveMultipleAdjustmentsList { get; }
    /// <summary>
    /// Gathers one failure record for each call that stopped on validation errors or an exception;
    /// like the success list it is never cleared, so it spans every call made on this instance.
    /// </summary>
    public List<ContractAdditiveMultipleAdjustmentHistoric> ContractAdditiveMultipleAdjustmentHistoricList { get; }
    
    /// <summary>
    /// Only stores the injected services and starts both result lists empty; reusing one instance
    /// across contracts gathers a whole batch's outcomes in those lists.
    /// </summary>
    public ContractAdditiveMultipleAdjustmentService(IContractAdditiveMultipleAdjustmentRepository contractAdditiveMultipleAdjustmentRepository, IContractService contractService, IContractAdditiveMultipleAdjustmentHistoricService contractAdditiveMultipleAdjustmentHistoricService,IApportionmentService apportionmentService, IInstallmentService installmentService, IContractDownPaymentService contractDownPaymentService, IMeasurementService measurementService, IDisagreementContractService disagreementContractService, IStockPatrimonyService stockPatrimonyService, IContractAdditiveDateConclusionService contractAdditiveDateConclusionService, IContractAdditiveService contractAdditiveService, IConnectedUser connectedUser, IContractLineService contractLineService, IServerDate serverDate, ITransactionControl transactionControl)
    {
        _contractAdditiveMultipleAdjustmentRepository       = contractAdditiveMultipleAdjustmentRepository;
        _contractService = contractService;
        _contractAdditiveMultipleAdjustmentHistoricService  = contractAdditiveMultipleAdjustmentHistoricService;
        _apportionmentService = apportionmentService;
        _installmentService = installmentService;
        _contractDownPaymentService = contractDownPaymentService;        
        _measurementService = measurementService;
        _disagreementContractService = disagreementContractService;
        _stockPatrimonyService = stockPatrimonyService;
        _contractAdditiveDateConclusionService = contractAdditiveDateConclusionService;
        _contractAdditiveService = contractAdditiveService;
        _connectedUser = connectedUser;
        _contractLineService = contractLineService;
        _serverDate = serverDate;
        _transactionControl = transactionControl;
        ContractAdditiveMultipleAdjustmentsList = new List<ContractAdditiveMultipleAdjustment>();
        ContractAdditiveMultipleAdjustmentHistoricList = new List<ContractAdditiveMultipleAdjustmentHistoric>();
    }

    /// <summary>
    /// Processes one contract and never rethrows: validation errors are logged and the method
    /// returns before any write, and any exception inside the try is caught and logged. On success
    /// the order is additive, adjustment, optional date conclusion, history removal, contract
    /// update, then commit.
    /// </summary>
    public void AddContractAdditiveMultipleAdjustment(int contractId, ContractAdditiveMultipleAdjustment contractAdditiveMultipleAdjustment, ContractAdditiveDateConclusion contractAdditiveDateConclusion)
    {
        try
        {

            Contract contract = _contractService.Get(contractId);
            // Works on a field-by-field copy of the loaded contract, not the loaded instance;
            // Lines is not among the copied fields and is only filled later when lines must
            // change.
            Contract contractTableAdapter = FillContractbyContractTableAdapter(contract);
            ContractAdditive contractAdditive = new ContractAdditive();
            ContractAdditiveMultipleAdjustmentHistoric contractAdditiveMultipleAdjustmentHistoric = new ContractAdditiveMultipleAdjustmentHistoric();

            // The pendency check appends to the same list Validate returned, so both kinds of
            // error end up in one logged message.
            List<string> erros = contractAdditiveMultipleAdjustment.Validate();
            erros = ValidateIfExistAnyPendency(erros, contractTableAdapter, contractAdditiveMultipleAdjustment);
            if (erros.Any())
            {
                // Logs the joined errors and leaves before the transaction starts, so no additive,
                // adjustment or contract change is written for this contract.
                contractAdditiveMultipleAdjustmentHistoric = FillContractAdditiveMultipleAdjustmentHistoric(erros, contractTableAdapter.Id);
                return;
            }
            
            // One unit of work from the additive to the contract's update: a failure rolls all of it
            // back before the catch below logs it.
            using ITransactionControl trans = _transactionControl.StartTrans();
            FillContractAddive(contractAdditive, contractTableAdapter);

            // The additive gets its sequence number inside ContractAdditiveAdd; its Id is read
            // right after so the adjustment and the date conclusion both point at this additive.
            _contractAdditiveService.ContractAdditiveAdd(contractAdditive);
            contractAdditiveMultipleAdjustment.ContractAdditiveId = contractAdditive.Id;
            _contractAdditiveMultipleAdjustmentRepository.AddContractAdditiveMultipleAdjustment(contractAdditiveMultipleAdjustment);

            // Linked even when no date change was requested, but the record is only stored when
            // ChkAsForDate is set.
            contractAdditiveDateConclusion.ContractAdditiveId = contractAdditive.Id;
            if (contractAdditiveMultipleAdjustment.ChkAsForDate)
            {
                // Old dates are taken from the copy here, before
                // FillContractByContractAdditiveMultipleAdjustment overwrites DateConclusion and
                // DateEnd with the new ones; doing it afterwards would store the new dates as the
                // old.
                contractAdditiveDateConclusion.OldDate = contractTableAdapter.DateConclusion;
                contractAdditiveDateConclusion.OldDateEnd = contractTableAdapter.DateEnd;
                _contractAdditiveDateConclusionService.ContractAdditiveConclusionAdd(contractAdditiveDateConclusion); 
            }            

            // The removal request carries only the contract id; every other field of this record
            // stays as a new instance leaves it.
            contractAdditiveMultipleAdjustmentHistoric.ContractId = contractAdditive.ContractId;
            _contractAdditiveMultipleAdjustmentHistoricService.RemoveContractAdditiveMultipleAdjustmentHistoric(contractAdditiveMultipleAdjustmentHistoric);
            // Added before the contract update so that, if the update or commit throws, the
            // catch's Remove takes it back out and the list holds only contracts that got through.
            ContractAdditiveMultipleAdjustmentsList.Add(contractAdditiveMultipleAdjustment);
            FillContractByContractAdditiveMultipleAdjustment(contractTableAdapter, contractAdditiveMultipleAdjustment, contractAdditiveDateConclusion);
            // Marks the unit of work as finished before the scope is disposed at the end of the
            // try block.
            trans.Complete();
        }
        catch (Exception e)
        {    
            // Runs after the using-declared transaction has been disposed, since leaving the try
            // block ends its scope; the record holds only the exception message and the local
            // machine's date.
            ContractAdditiveMultipleAdjustmentHistoric contractAdditiveMultipleAdjustmentHistoric = new ContractAdditiveMultipleAdjustmentHistoric();
            contractAdditiveMultipleAdjustmentHistoric.ContractId = contractId;
            contractAdditiveMultipleAdjustmentHistoric.DateInclusao = DateTime.Today;
            contractAdditiveMultipleAdjustmentHistoric.ErrorMessage = e.Message;
            _contractAdditiveMultipleAdjustmentHistoricService.AddContractAdditiveMultipleAdjustmentHistoric(contractAdditiveMultipleAdjustmentHistoric);
            ContractAdditiveMultipleAdjustmentHistoricList.Add(contractAdditiveMultipleAdjustmentHistoric);
            // Undoes the success-list entry when the exception came after it was added; when it
            // was never added, List.Remove just returns false.
            ContractAdditiveMultipleAdjustmentsList.Remove(contractAdditiveMultipleAdjustment);
        }
    }

    /// <summary>
    /// Builds a new Contract and copies the loaded one's header fields into it one by one; any
    /// property not assigned here, such as Lines, keeps whatever a new Contract sets.
    /// </summary>
    private Contract FillContractbyContractTableAdapter(Contract contractTableAdapter)
    {
        Contract contract = new Contract();
        contract.Id = contractTableAdapter.Id;
        contract.AlternateNumber = contractTableAdapter.AlternateNumber;
        contract.ContractStatusId = contractTableAdapter.ContractStatusId;
        contract.ClassificationId = contractTableAdapter.ClassificationId;
        contract.CompanyId = contractTableAdapter.CompanyId;
        contract.CardCode = contractTableAdapter.CardCode;
        contract.CardName = contractTableAdapter.CardName;
        contract.CardFName = contractTableAdapter.CardFName;
        contract.GroupNum = contractTableAdapter.GroupNum;
        contract.ContractTypeId = contractTableAdapter.ContractTypeId;
        contract.DateStart = contractTableAdapter.DateStart;
        contract.DateEnd = contractTableAdapter.DateEnd;
        contract.DateConclusion = contractTableAdapter.DateConclusion;
        contract.DocTotal = contractTableAdapter.DocTotal;
        contract.MeasurementTotal = contractTableAdapter.MeasurementTotal;
        contract.Balance = contractTableAdapter.Balance;
        contract.AdditiveTotal = contractTableAdapter.AdditiveTotal;
        contract.TaxTotal = contractTableAdapter.TaxTotal;
        contract.PurposeContract = contractTableAdapter.PurposeContract;
        contract.Comments = contractTableAdapter.Comments;
        contract.EngineerId = contractTableAdapter.EngineerId;
        contract.Guarantee = contractTableAdapter.Guarantee;
        contract.AllowChangePartner = contractTableAdapter.AllowChangePartner;
        contract.CurrentValue = contractTableAdapter.CurrentValue;
        contract.OcrCode = contractTableAdapter.OcrCode;
        contract.OcrCode2 = contractTableAdapter.OcrCode2;
        contract.OcrCode3 = contractTableAdapter.OcrCode3;
        contract.OcrCode4 = contractTableAdapter.OcrCode4;
        contract.OcrCode5 = contractTableAdapter.OcrCode5;
        contract.DateAdd = contractTableAdapter.DateAdd;
        contract.QuotationId = contractTableAdapter.QuotationId;
        contract.ProjectId = contractTableAdapter.ProjectId;
        contract.ProBonoRelationShip = contractTableAdapter.ProBonoRelationShip;
        contract.ExpensesRefund = contractTableAdapter.ExpensesRefund;
        contract.Fine = contractTableAdapter.Fine;
        contract.AllowAdvance = contractTableAdapter.AllowAdvance;
        contract.Royalties = contractTableAdapter.Royalties;
        contract.OrderId = contractTableAdapter.OrderId;
        contract.ObjectOfTheContract = contractTableAdapter.ObjectOfTheContract;
        contract.RoyaltiesDesc = contractTableAdapter.RoyaltiesDesc;
        contract.SlpCode = contractTableAdapter.SlpCode;
        contract.Header = contractTableAdapter.Header;
        contract.Footer = contractTableAdapter.Footer;
        contract.Currency = contractTableAdapter.Currency;
        contract.CloseWhenBalanceIsZero = contractTableAdapter.CloseWhenBalanceIsZero;
        contract.PaymentMethod = contractTableAdapter.PaymentMethod;
        contract.TypeDocumentId = contractTableAdapter.TypeDocumentId;
        contract.BlockingReason = contractTableAdapter.BlockingReason;
        contract.ObjTypeSbo = contractTableAdapter.ObjTypeSbo;
        contract.DocEntrySbo = contractTableAdapter.DocEntrySbo;
        contract.TermInMonths = contractTableAdapter.TermInMonths;
        contract.RmvCalculationTypeId = contractTableAdapter.RmvCalculationTypeId;
        contract.StoreId = contractTableAdapter.StoreId;
        contract.ShipToCode = contractTableAdapter.ShipToCode;
        contract.ProductOwnerCode = contractTableAdapter.ProductOwnerCode;
        contract.ProductOwnerName = contractTableAdapter.ProductOwnerName;
        contract.PayToCode = contractTableAdapter.PayToCode;
        contract.AvailableProduct = contractTableAdapter.AvailableProduct;
        contract.MeldeVelInterest = contractTableAdapter.MeldeVelInterest;
        contract.MeldeVelFine = contractTableAdapter.MeldeVelFine;
        contract.ProductSaleReportType = contractTableAdapter.ProductSaleReportType;
        contract.ContractGroupingParameter = contractTableAdapter.ContractGroupingParameter;
        contract.AccountsForParticipation = contractTableAdapter.AccountsForParticipation;
        contract.CreatedBy = contractTableAdapter.CreatedBy;
        contract.ApprovalBy = contractTableAdapter.ApprovalBy;       
        contract.BillinginSystemCurrency = contractTableAdapter.BillinginSystemCurrency;
        contract.UserName = contractTableAdapter.UserName;
        return contract;

    }

    /// <summary>
    /// Applies each checked change to the copied contract, rewrites its lines only when payment
    /// terms or company changed, and saves the contract in one Update call at the end. Each Chk
    /// flag gates its own field independently, so any combination can apply.
    /// </summary>
    private void FillContractByContractAdditiveMultipleAdjustment(Contract contract, ContractAdditiveMultipleAdjustment contractAdditiveMultipleAdjustment, ContractAdditiveDateConclusion contractAdditiveDateConclusion)
    {

        if (contractAdditiveMultipleAdjustment.ChkCompanyId)
            contract.CompanyId = contractAdditiveMultipleAdjustment.NewCompanyId;

        // On the header, payment terms change only for contracts that IsConstumerContract accepts,
        // while lines still get the new terms for any contract; the value is narrowed to short for
        // GroupNum.
        if (contract.IsConstumerContract() && contractAdditiveMultipleAdjustment.ChkPaymentTerms)
            contract.GroupNum = (short)contractAdditiveMultipleAdjustment.NewPaymentTerms;

        if (contractAdditiveMultipleAdjustment.ChkPayMethod)
            contract.PaymentMethod = contractAdditiveMultipleAdjustment.NewPayMethod;

        if (contractAdditiveMultipleAdjustment.ChkAsForParticipation)
            contract.AccountsForParticipation = contractAdditiveMultipleAdjustment.ChkAccountsForParticipation;

        // Uses the new dates from the date-conclusion record, whose old values were captured
        // before this point.
        if (contractAdditiveMultipleAdjustment.ChkAsForDate)
        {
            contract.DateConclusion = contractAdditiveDateConclusion.NewDate;
            contract.DateEnd = contractAdditiveDateConclusion.NewDateEnd;
        }

        if (contractAdditiveMultipleAdjustment.ChkPaymentTerms || contractAdditiveMultipleAdjustment.ChkCompanyId )
        { 
           FillContraLineByContractAdditiveMultipleAdjustment(contract, contractAdditiveMultipleAdjustment);
        }
        _contractService.Update(contract);

    }

    /// <summary>
    /// Reloads the contract's lines from the line service and saves each one. For contracts
    /// IsConstumerContract accepts and a company change, it also moves open installments to the new
    /// deposit, and every apportionment to the new company and deposit.
    /// </summary>
    private void FillContraLineByContractAdditiveMultipleAdjustment(Contract contract, ContractAdditiveMultipleAdjustment contractAdditiveMultipleAdjustment)
    {
        contract.Lines = _contractLineService.GetAllContractLinesLikendContract(contract.Id);
        foreach (var line in contract.Lines)
        {            
            if(contractAdditiveMultipleAdjustment.ChkPaymentTerms)
                line.GroupNum = contractAdditiveMultipleAdjustment.NewPaymentTerms;

            // Line deposits follow a company change through NewWhsCode; ChkWhsCode itself is used
            // only by the deposit check in ValidateIfExistAnyPendency.
            if(contractAdditiveMultipleAdjustment.ChkCompanyId)
                line.WhsCode = contractAdditiveMultipleAdjustment.NewWhsCode;

            if (contract.IsConstumerContract())
            {
                if(contractAdditiveMultipleAdjustment.ChkCompanyId)
                {
                    line.Installments = _installmentService.GetInstalmentsByContractLine(line.Id);
         
                    foreach (var installment in line.Installments)
                    {
                        // Installments that IsOpen rejects keep their deposit; only open ones are
                        // changed and saved.
                        if (installment.IsOpen())
                        {
                            installment.WhsCode = contractAdditiveMultipleAdjustment.NewWhsCode;
                            _installmentService.Update(installment);
                        }
                    }
                    line.Apportionments = _apportionmentService.GetApportionmentsByContractLine(line.Id);

                    // Unlike installments, every apportionment of the line is rewritten, with no
                    // status filter.
                    foreach (var apportionment in line.Apportionments)
                    {
                        apportionment.CompanyId = contractAdditiveMultipleAdjustment.NewCompanyId;
                        apportionment.WhsCode = contractAdditiveMultipleAdjustment.NewWhsCode;
                        _apportionmentService.UpdateApportionment(apportionment);
                    }                    
                }
            }
            // Saved for every line, even when only the payment terms changed.
            _contractLineService.Update(line);
        }
    }

    /// <summary>
    /// Fills a new additive from the contract as already approved, of the multiple-adjustments
    /// type, with the contract's current total and the connected user as author.
    /// </summary>
    private void FillContractAddive(ContractAdditive contractAdditive, Contract contract)
    {
        // Read once so DateAdd and CreateDate carry the same server timestamp.
        DateTime currentDateTime = _serverDate.GetServerDate();
        contractAdditive.SetAproved();
        contractAdditive.ContractId = contract.Id;
        contractAdditive.CompanyId = contract.CompanyId;
        contractAdditive.CardCode = contract.CardCode;
        contractAdditive.CardName = contract.CardName;
        contractAdditive.ContractTypeId = contract.ContractTypeId;
        contractAdditive.DateAdd = currentDateTime;
        contractAdditive.UserName = _connectedUser.UserName;
        contractAdditive.Comments = "Gerado a partir de processo de aditivo em lote.".i18n();
        contractAdditive.TypeId = (int)ContractAdditiveTypeEnum.MultipleAdjustments;
        contractAdditive.TypeDocumentId = contract.TypeDocumentId;
        contractAdditive.DocTotal = contract.DocTotal;
        contractAdditive.CreatedBy = _connectedUser.UserId;
        contractAdditive.CreateDate = currentDateTime;
    }

    private ContractAdditiveMultipleAdjustmentHistoric FillContractAdditiveMultipleAdjustmentHistoric(List<string> erros, int contractId)
    {
        // Each error is followed by a colon, so two errors A and B give "A:B:", with a trailing
        // colon.
        string ErrorMsg = string.Empty;
        foreach (string erro in erros)
        {
            ErrorMsg += erro.ToString() + ":";
        }
        ContractAdditiveMultipleAdjustmentHistoric contractAdditiveMultipleAdjustmentHistoric = new ContractAdditiveMultipleAdjustmentHistoric();
        contractAdditiveMultipleAdjustmentHistoric.ContractId = contractId;
        contractAdditiveMultipleAdjustmentHistoric.DateInclusao = DateTime.Today;
        contractAdditiveMultipleAdjustmentHistoric.ErrorMessage = ErrorMsg;
        // Stored through the history service and also kept in the in-memory failure list.
        _contractAdditiveMultipleAdjustmentHistoricService.AddContractAdditiveMultipleAdjustmentHistoric(contractAdditiveMultipleAdjustmentHistoric);
        ContractAdditiveMultipleAdjustmentHistoricList.Add(contractAdditiveMultipleAdjustmentHistoric);
        return contractAdditiveMultipleAdjustmentHistoric;
    }

    /// <summary>
    /// Runs every check regardless of earlier failures and appends each message to the given list,
    /// returning that same list object. Pending down payments, pending additives, measurements in
    /// billing or provisioning, billing-released measurements and pending disagreements each block
    /// the adjustment.
    /// </summary>
    private List<string> ValidateIfExistAnyPendency(List<string> erros, Contract contract, ContractAdditiveMultipleAdjustment contractAdditiveMultipleAdjustment)
    {
        // Payment terms equal to zero count as none chosen, but only when the payment-terms change
        // is checked and the contract's ContractTypeEnum is Customer.
        if (contractAdditiveMultipleAdjustment.ChkPaymentTerms && 0m.Equals((decimal)contractAdditiveMultipleAdjustment.NewPaymentTerms) && contract.ContractTypeEnum == ContractTypeEnum.Customer)
               erros.Add("Selecione uma Condição de Pagamento.".i18n());
        
        if (_contractDownPaymentService.ExistAnyPendingOrApproved(contract.Id)) 
            erros.Add("Não pode existir adiantamento com status: Pendente de Aprovação e Aprovada.".i18n());
        
        if (_contractAdditiveService.ExistAdditivePending(contract.Id))
            erros.Add("Não pode haver aditivo pendente!{0}Cancele ou aprove antes da inserção deste aditivo".i18n(Environment.NewLine));

        if (_measurementService.CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(contract.Id))
            erros.Add(new ContractInBillingOrProvisioningProcessException(contract.Id).Message);

        if (_measurementService.HasMsrBillingAllowedWithAllowBillingByC1(contract.Id))
            erros.Add("Não pode existir medição com status: Liberada para Faturamento.".i18n());
        
        if (_disagreementContractService.ExistDisagreementPendingOfAprovation(contract.Id))
            erros.Add("Não pode existir distrato com status: Pendente de aprovação.".i18n());
        
        // The deposit lookup runs only when ChkWhsCode is set, so an unchecked deposit code is not
        // validated.
        if (contractAdditiveMultipleAdjustment.ChkWhsCode && !_stockPatrimonyService.ExistAnyDeposit(contractAdditiveMultipleAdjustment.NewWhsCode))
            erros.Add("Não foi encontrado depósito nos parâmetros do Contract Plus.".i18n());
        return erros;
    }
}
