/*
 * Coordinates the validation and saving of contract additives through the injected repositories
 * and services. Creating an additive goes through AddAdditive, which filters readjust lines and
 * checks the user's classification access, the reference dates and the line quantities. Only after
 * those checks does it stamp the server date and insert the additive. Updating goes through
 * UpdateAdditiveAndLines, which repeats those checks and saves the additive and its lines. It then
 * either resends the additive to approval or runs the user validations. CloneContractAdditiveLine
 * builds a new unsaved line from an existing one, together with its child distributions.
 */
using ContractOne.DI.Helpers;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.Additivies.AdditiveLineDistributionValues;
using ContractOne.DI.Contracts.Additivies.AdditiveLineNegotiations;
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using ContractOne.DI.Contracts.Additivies.ContractAdditiveItems;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Settings.Validations;
using ConnectionInstance = Obberel.DI.Connection;

namespace ContractOne.DI.Contracts.Additivies;

public class ContractAdditiveService: IContractAdditiveService
{
    private readonly IContractAdditiveRepository _contractAdditiveRepository;
    private readonly IDataBaseHelperRepository _dataBaseHelperRepository;
    private readonly IContractService _contractService;
    private readonly IContractLineService _contractLineService;
    private readonly IClassificationService _classificationService;

    public ContractAdditiveService(IContractAdditiveRepository contractAdditiveRepository,
        IDataBaseHelperRepository dataBaseHelperRepository,
        IContractService contractService, 
        IContractLineService contractLineService, 
        IClassificationService classificationService)
    {
        _contractAdditiveRepository = contractAdditiveRepository;
        _dataBaseHelperRepository = dataBaseHelperRepository;
        _contractService = contractService;
        _contractLineService = contractLineService;
        _classificationService = classificationService;
    }

    /// <summary>
    /// Unlike GetByKey, a missing additive is an error here: a null from the repository becomes an
    /// exception naming the id.
    /// </summary>
    public ContractAdditive GetAdditive(int id)
    {
        var additive = _contractAdditiveRepository.GetAdditive(id);
        if (additive == null)
            throw new Exception($"Aditivo com código [{id}] não encontrado");
        return additive;
    }

    public ContractAdditive? GetByKey(int id)
    {
        return _contractAdditiveRepository.GetByKey(id);
    }

    public void Add(ContractAdditive additive)
    {
        additive.CreateDate =_dataBaseHelperRepository.GetServerDate();
        _contractAdditiveRepository.Add(additive);
    }
    
    public void AddAdditive(ContractAdditive additive)
    {
        #region Validação do Aditivo de Reajuste

        if (additive.IsAdditiveOfReadjust())
        {
            // The original list is held in listLines and additive.Lines is replaced, so the lazy
            // query below still reads the original lines; if it throws, the additive is left with
            // an empty list. For example, lines with percentages 0, 5 and 0 keep only the 5% line.
            var listLines = additive.Lines;
            additive.Lines = new List<ContractAdditiveLine>();
            var query = listLines.Where(c => c.AdditivePercent != 0);
            if (!query.Any())
                throw new Exception("Não há linha com [% Aditivo] informado para o aditivo de reajuste.".i18n());
            
            additive.Lines = query.ToList();
        }

        #endregion Validação do Aditivo de Reajuste

        #region Validar Usuário para Classificação

        // These checks all run before Add, so an exception from any of them stops the insert.
        ValidClassificationUser(additive.ContractId);
            
        #endregion Validar Usuário para Classificação
            
        #region Validar Data de Referência
            
        ValidReferenceDateFromLines(additive);
            
        #endregion Validar Data de Referência
            
        additive.ValidQuantityInLines();
        
        Add(additive);
    }

    public void Update(ContractAdditive additive)
    {
        _contractAdditiveRepository.Update(additive);
        // The additive is marked Unchanged only after the repository update returns; if the update
        // throws, the state stays as it was.
        additive.StateRecord = eState.Unchanged;
    }

    public void UpdateAdditiveAndLines(ContractAdditive additive)
    {
        #region Validar Usuário para Classificação

        ValidClassificationUser(additive.ContractId);

        #endregion Validar Usuário para Classificação            

        #region Validar Data de Referência

        ValidReferenceDateFromLines(additive);

        #endregion Validar Data de Referência

        additive.ChangeStateOfLines();

        //Valida soma de quantidades da linha.
        additive.ValidQuantityInLines();

        //grava o aditivo e as linhas
        Update(additive);

        // After saving, an additive pending correction goes back to approval under the current
        // user; any other additive instead runs the user validations configured for additive
        // updates.
        if(additive.IsPendingCorrection()) 
            ReSendToApproval(additive);
        else
            UserValidationService.ExecuteValidation(ValidationPlaceEnum.Additive, additive.Id, UserValidation.TransactionType.Update);
    }

    public void ReSendToApproval(ContractAdditive additive)
    {
        var serviceApproval = ApprovalServiceFactory.CreateApprovalForContractAdditive();
        // The current connection's user name is passed as the one resending.
        serviceApproval.ReSendToApproval(additive.Id, 0, ConnectionInstance.Instance.ConnectionParameter.UserName);
    }

    public void Corrected(ContractAdditive additive)
    {
        // Only additives pending correction may be resent; any other state throws before the
        // access check runs.
        if (additive.IsPendingCorrection() == false)
            throw new Exception("Aditivo não pode ser enviado para correção, " +
                                "somente aditivos pendentes de correção podem ser enviados para aprovação.");

        ValidClassificationUser(additive.ContractId);

        ReSendToApproval(additive);
    }

    public void ValidClassificationUser(int contractId)
    {
        // The classification check runs only when the restriction setting for additives is on;
        // otherwise every user passes.
        var validC = _classificationService.GetClassificationUserRestrictAccess();
        if (validC.RestrictAdditiveByClassification)
        {
            var classificationId = _classificationService.GetClassificationIdByContractId(contractId);
            _classificationService.ValidateClassificationUser(classificationId, 
                ConnectionInstance.Instance.ConnectionParameter.UserName, "aditivos");
        }
    }

    public ContractAdditiveLine CloneContractAdditiveLine(ContractAdditiveLine contractAdditiveLine)
    {
        
        // Id and ContractAdditiveFatherId are cleared so the copy is saved as a separate line with
        // no parent, and it is marked as coming from an additive.
        var newLine = new ContractAdditiveLine(contractAdditiveLine);

        newLine.Id = 0;
        newLine.ContractLineId = 0; //Zera a linha do contrato que é setada no aprovar
        newLine.SourceEnum = LineSourceNum.Additive;
        newLine.ContractAdditiveFatherId = 0;

        #region Rateio Centro de Custo
        //Clonar Rateios
        foreach (var contractAdditiveApportionment in contractAdditiveLine.Apportionments)
        {
            var newApportionment = new ContractAdditiveApportionment(contractAdditiveApportionment);
            newApportionment.Id = 0;
            newLine.Apportionments.Add(newApportionment);
        }
        #endregion Rateio Centro de Custo

        #region Rateio em Itens
        foreach (var lineItemAdditive in contractAdditiveLine.LineItems)
        {
            var newItemAdditive = new ContractAdditiveLineItem(lineItemAdditive);
            newItemAdditive.Id = 0;
            newLine.LineItems.Add(newItemAdditive);
        }
        #endregion Rateio em Itens

        #region Rateio em Representante de Vendas
        foreach (var saleRepRange in contractAdditiveLine.SaleRepRanges)
        {
            var newSaleRepRange = new AdditiveLineSaleRepRange(saleRepRange);
            newSaleRepRange.Id = 0;
            newLine.SaleRepRanges.Add(newSaleRepRange);
        }
        #endregion Rateio em Representante de Vendas

        #region Rateio de Negócios
        foreach (var negotiationLine in contractAdditiveLine.Negotiations)
        {
            var newNegotiationLine = new AdditiveLineNegotiation(negotiationLine);
            newNegotiationLine.Id = 0;
            newLine.Negotiations.Add(newNegotiationLine);
        }
        #endregion Rateio de Negócios

        #region Distribuição em Valor
        foreach (var distributionValueLine in contractAdditiveLine.DistributionValues)
        {
            var newDistributionValueLine = new AdditiveLineDistributionValue(distributionValueLine);
            newDistributionValueLine.Id = 0;
            newLine.DistributionValues.Add(newDistributionValueLine);
        }
        #endregion Distribuição em Valor

        #region Datas de Faturamento
        foreach (var installmentContractAdditive in contractAdditiveLine.Installments)
        {
            var newInstallment = new InstallmentContractAdditive(installmentContractAdditive);
            newInstallment.Id = 0;
            newLine.Installments.Add(newInstallment);
        }
        #endregion Datas de Faturamento

        // Marking the line New makes it be treated as an insert when it is saved.
        newLine.StateRecord = eState.New;

        return newLine;
    }

    public void ValidReferenceDateFromLines(ContractAdditive additive)
    {
        // The check against the contract and its current lines runs before the line-level date
        // check, so a mismatch with the contract is reported first.
        var contract = _contractService.Get(additive.ContractId);
        var lines = _contractLineService.GetByContractId(additive.ContractId);
        
        additive.ValidReferenceDateBetweenContractAndAdditive(contract, lines);        
        
        additive.ValidReferenceDateFromLines(contract);
    }

    public void ValidAdditiveMultipleAdjustmentOrPartnerChange(int contractId)
    {
        //Valida antes de confirmar o documento
        var additiveTypes = new List<ContractAdditiveTypeEnum>()
            {ContractAdditiveTypeEnum.MultipleAdjustments, ContractAdditiveTypeEnum.BusinessPartnerChange};
        // Throws if the contract already has a pending additive of either listed type, blocking a
        // further one while such a process is open.
        if (_contractAdditiveRepository.ExistAdditivePendingBy(additiveTypes, contractId, 0))
            throw new Exception($"Existe aditivo pendente de aprovação/correção para o processo de " +
                $"múltiplos ajustes ou alteração de PN vinculado ao contrato {contractId}.");
    }
}
