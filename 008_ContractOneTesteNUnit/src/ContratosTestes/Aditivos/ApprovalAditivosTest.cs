/*
 * Tests how contract additives move through approval states: approved automatically with no model,
 * pending approval, sent to correction, rejected, approved through several levels with and without
 * the lower-sequences flag, by a sequence of users, and by value interval. Each test sets up
 * approval models through the ModelosAprovacoes helpers, creates and activates a contract, and
 * builds an additive from it with FillByContract. It then saves the additive either through the
 * hand-wired additive service or directly with the entity's own Add. Finally it calls GetByKey
 * before asserting StatusEnum, so both save paths are expected to apply the approval rules.
 */
using System;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using ContractOne.Infra.ContractAdditives;
using ContractOne.Infra.Contracts;
using ContractOne.Infra.Helpers;
using ContractOne.Infra.Measurements;
using ContractOne.Infra.Sbo;
using ContractOne.Infra.UserFieldsDoc;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using NUnit.Framework;


using IContractAdditiveRepository = ContractOne.DI.Contracts.Additivies.IContractAdditiveRepository;
using IContractAdditiveService = ContractOne.DI.Contracts.Additivies.IContractAdditiveService;
using ContractAdditiveService = ContractOne.DI.Contracts.Additivies.ContractAdditiveService;

namespace ContractOneTesteNUnit.ContratosTestes.Aditivos;

[TestFixture]
public class ApprovalAditivosTest : ContractTestBase
{
    /// <summary>
    /// Assigned once in the constructor and then used by several tests; with NUnit's default of one
    /// fixture instance, the same service object serves every test here.
    /// </summary>
    private IContractAdditiveService _additiveService;

    /// <summary>
    /// Builds the dependency graph by hand, innermost first: sboDiService needs sboDiRepository and
    /// lineSboRepository, fieldDService needs sboDiService, contractService needs fieldDService,
    /// and the additive service needs contractService, contractLineService and
    /// classificationService. The one dataBaseHelperRepository instance is handed to
    /// SboDiRepository, ContractService and ContractAdditiveService alike.
    /// </summary>
    public ApprovalAditivosTest()
    {
        IContractAdditiveRepository repository = new ContractAdditiveRepository();
        IDataBaseHelperRepository dataBaseHelperRepository = new DataBaseHelperRepository();
        IContractRepository contractRepository = new ContractOne.Infra.Contracts.ContractRepository();
        ContractOne.DI.Contracts.Measurements.Repositories.IMeasurementRepository 
            measurementRepository =
            new MeasurementRepository();
        IUserFieldDRepository userFieldDRepository = new UserFieldDRepository();
        ILineSboRepository lineSboRepository = new LineSboRepository();
        ISboDiRepository sboDiRepository = new SboDiRepository(dataBaseHelperRepository);
        IClassificationRepository classificationR = new ClassificationRepository();
        IClassificationUserRepository classificationUserRepository = new ClassificationUserRepository();
        IContractLineRepository contractLineRepository = new ContractLineRepository();
        ISboDiService sboDiService = new SboDiService(sboDiRepository, lineSboRepository);
        IUserFieldDService fieldDService =
            new ContractOne.DI.UserFieldsDoc.Services.UserFieldDService(userFieldDRepository, sboDiService);
        IContractService contractService =
            new ContractService(contractRepository, measurementRepository, dataBaseHelperRepository, fieldDService);
        IContractLineService contractLineService = new ContractLineService(contractLineRepository);
        IClassificationService classificationService =
            new ClassificationService(classificationR, classificationUserRepository);
        this._additiveService = new ContractAdditiveService(repository, dataBaseHelperRepository,
            contractService, contractLineService, classificationService);
    }

    /// <summary>
    /// No approval model is created for the ContractAdditive place here, so saving through
    /// AddAdditive is expected to leave the additive Approved rather than pending.
    /// </summary>
    [Test]
    public void Deve_Aprovar_Aditivo_Automaticamente_Quando_Nao_Tiver_Modelo_de_Aprovacao()
    {
        var contract = this.Cria_e_Ativa_Contrato(ContractOne.DI.Contracts.ContractTypeEnum.Provider);

        var contractAdditive = DBContractOne.CreateObject<ContractAdditive>();
        contractAdditive.FillByContract(contract);
        this._additiveService.AddAdditive(contractAdditive);
        contractAdditive.GetByKey();

        Assert.AreEqual(ContractStatusEnum.Approved, contractAdditive.StatusEnum);
    }

    [Test]
    public void Deve_Enviar_Aditivo_Para_Aprovacao()
    {
        // A model with the single approver "manager" for the additive place makes the same save
        // path stop at PendingApproval.
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.ContractAdditive,
            new[] { "manager" });
        var contract = this.Cria_e_Ativa_Contrato(ContractOne.DI.Contracts.ContractTypeEnum.Provider);

        var contractAdditive = DBContractOne.CreateObject<ContractAdditive>();
        contractAdditive.FillByContract(contract);
        this._additiveService.AddAdditive(contractAdditive);
        contractAdditive.GetByKey();

        Assert.AreEqual(ContractStatusEnum.PendingApproval, contractAdditive.StatusEnum);
    }

    [Test]
    public void Deve_Enviar_Aditivo_Para_Correcao()
    {
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.ContractAdditive,
            new[] { "manager" });
        var contract = this.Cria_e_Ativa_Contrato(ContractOne.DI.Contracts.ContractTypeEnum.Provider);

        var contractAdditive = DBContractOne.CreateObject<ContractAdditive>();
        contractAdditive.FillByContract(contract);
        this._additiveService.AddAdditive(contractAdditive);
        // The correction request is made as "manager" right after the save, with the message
        // "teste"; the status read back afterwards must be PendingCorrection.
        ModelosAprovacoes.Envia_Documento_Para_Correcao("manager", contractAdditive.Id, ApprovalPlaceEnum.ContractAdditive, 1,
            "teste");
        contractAdditive.GetByKey();

        Assert.AreEqual(ContractStatusEnum.PendingCorrection, contractAdditive.StatusEnum);
    }

    [Test]
    public void Deve_Enviar_Aditivo_Pendente_De_Correcao_Para_Aprovacao()
    {
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.ContractAdditive,
            new[] { "manager" });
        var contract = this.Cria_e_Ativa_Contrato(ContractOne.DI.Contracts.ContractTypeEnum.Provider);

        var contractAdditive = DBContractOne.CreateObject<ContractAdditive>();
        contractAdditive.FillByContract(contract);
        // Saved with the entity's own Add rather than the service, so only the correction and the
        // later service update pass through the approval helpers and the service.
        contractAdditive.Add();
        ModelosAprovacoes.Envia_Documento_Para_Correcao("manager", contractAdditive.Id, ApprovalPlaceEnum.ContractAdditive, 1,
            "teste");
        // Reloaded before the update so UpdateAdditiveAndLines works on the additive as stored
        // after the correction request; the update is expected to resubmit it to PendingApproval.
        contractAdditive.GetByKey();
        this._additiveService.UpdateAdditiveAndLines(contractAdditive);
        contractAdditive.GetByKey();
        Assert.AreEqual(ContractStatusEnum.PendingApproval, contractAdditive.StatusEnum);
    }

    [Test]
    public void Deve_Reprovar_Aditivo_Pendente_De_Aprovacao()
    {
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.ContractAdditive,
            new[] { "manager" });
        var contract = this.Cria_e_Ativa_Contrato(ContractOne.DI.Contracts.ContractTypeEnum.Provider);

        var contractAdditive = DBContractOne.CreateObject<ContractAdditive>();
        contractAdditive.FillByContract(contract);
        this._additiveService.AddAdditive(contractAdditive);
        contractAdditive.GetByKey();
        // A rejection by "manager" is expected to end in Canceled; this test has no separate
        // rejected status to check.
        ModelosAprovacoes.Enviar_Documento_Para_Reprovacao("manager", contractAdditive.Id, ApprovalPlaceEnum.ContractAdditive,
            1);
        contractAdditive.GetByKey();
        Assert.AreEqual(ContractStatusEnum.Canceled, contractAdditive.StatusEnum);
    }


    [Test]
    public void Deve_Aprovar_Aditivo_Quando_Aprovar_Com_Ultimo_Nivel_e_Parametro_Aprovar_Sequencias_Inferiores_Estiver_Marcado()
    {
        // Three approvers with the lower-sequences flag set to true; "manager" is last in the
        // array, and its own sequence is looked up so its Id can be passed when approving.
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.ContractAdditive, true, new[] { "aprovador3", "aprovador4", "manager" });
        var contract = this.Cria_e_Ativa_Contrato(ContractOne.DI.Contracts.ContractTypeEnum.Provider);

        var contractAdditive = DBContractOne.CreateObject<ContractAdditive>();
        contractAdditive.FillByContract(contract);
        this._additiveService.AddAdditive(contractAdditive);
        contractAdditive.GetByKey();
        var approval = ModelosAprovacoes.Pega_Sequencia_De_Aprovacao_Pelo_Usuario("manager");
        // Only "manager" approves, and because the flag is true this single approval at the last
        // level is expected to approve the whole additive.
        ModelosAprovacoes.Aprovar_Documento("manager", contractAdditive.Id, ApprovalPlaceEnum.ContractAdditive, approval.Id);
        contractAdditive.GetByKey();
        Assert.AreEqual(ContractStatusEnum.Approved, contractAdditive.StatusEnum);
    }

    [Test]
    public void Nao_Deve_Aprovar_Aditivo_Quando_Aprovar_Com_Ultimo_Nivel_e_Parametro_Aprovar_Sequencias_Inferiores_Nao_Estiver_Marcado()
    {
        // Same setup as the previous test but with the flag false, so approval by "manager" alone
        // leaves the earlier approvers outstanding and the status stays PendingApproval.
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.ContractAdditive, false, new[] { "aprovador3", "aprovador4", "manager" });
        var contract = this.Cria_e_Ativa_Contrato(ContractOne.DI.Contracts.ContractTypeEnum.Provider);

        var contractAdditive = DBContractOne.CreateObject<ContractAdditive>();
        contractAdditive.FillByContract(contract);
        this._additiveService.AddAdditive(contractAdditive);
        contractAdditive.GetByKey();
        var approval = ModelosAprovacoes.Pega_Sequencia_De_Aprovacao_Pelo_Usuario("manager");
        ModelosAprovacoes.Aprovar_Documento("manager", contractAdditive.Id, ApprovalPlaceEnum.ContractAdditive, approval.Id);
        contractAdditive.GetByKey();
        Assert.AreEqual(ContractStatusEnum.PendingApproval, contractAdditive.StatusEnum);
    }

    [Test]
    public void Aprovar_Aditivo_Automatico()
    {
        // An automatic model for the additive place, combined with the automatic contract model
        // created inside AddContract, lets the additive be approved on Add without any approver
        // action.
        ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.ContractAdditive);
        var contract = this.AddContract();
        var aditivo = DBContractOne.CreateObject<ContractAdditive>();
        aditivo.FillByContract(contract);
        aditivo.ContractId = contract.Id;

        Assert.DoesNotThrow(() =>
            aditivo.Add());
        aditivo.GetByKey();
        Assert.AreEqual(aditivo.StatusEnum,
            ContractStatusEnum.Approved);
    }

    [Test]
    public void Aprovar_Aditivo_Por_Sequencia_De_Usuarios()
    {
        // The contract is created before the additive model, so it goes through the automatic
        // Contract model only; the additive model then has two approvers in order.
        var contract = this.AddContract();
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.ContractAdditive,
            new[] { "manager", "aprovador2" });
        var aditivo = DBContractOne.CreateObject<ContractAdditive>();
        aditivo.FillByContract(contract);
        aditivo.ContractId = contract.Id;

        Assert.DoesNotThrow(() =>
            aditivo.Add());
        aditivo.GetByKey();
        Assert.AreEqual(aditivo.StatusEnum,
            ContractStatusEnum.PendingApproval);

        // After the first approver ("manager", with 1 passed) the additive must still be pending,
        // and only the second approval ("aprovador2", with 2 passed) makes it Approved.
        ModelosAprovacoes.Aprova_Aditivo("manager", aditivo.Id, 1);
        aditivo.GetByKey();
        Assert.AreEqual(aditivo.StatusEnum,
            ContractStatusEnum.PendingApproval);

        ModelosAprovacoes.Aprova_Aditivo("aprovador2", aditivo.Id, 2);
        aditivo.GetByKey();
        Assert.AreEqual(aditivo.StatusEnum,
            ContractStatusEnum.Approved);
    }

    [Test]
    public void Aprovar_Aditivo_Por_Intervalo_De_Valores()
    {
        // The model's value interval runs from min (1) to middle (20); max (22) lies outside it
        // and drives the failure case.
        var min = decimal.One;
        var middle = 20M;
        var max = 22M;
        var contract = this.AddContract();
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(
            ApprovalPlaceEnum.ContractAdditive,
            min, middle,new[] { "manager" });
        var aditivo = DBContractOne.CreateObject<ContractAdditive>();
        aditivo.FillByContract(contract);
        aditivo.ContractId = contract.Id;
        aditivo.DocTotal = max;

        // With DocTotal 22 above the upper bound 20, Add must throw exactly System.Exception,
        // since Assert.Throws does not accept derived types; the interpolated text is only the
        // assertion's failure message and is not compared with the exception.
        Assert.Throws<Exception>(() =>
                aditivo.Add()
            , $"Não existe Intervalo de valores Para o total: {aditivo.DocTotal}");
        // The same object is reused after the failed Add; a total of 20 sits on the upper bound,
        // so the test expects that bound to count as inside the interval.
        aditivo.DocTotal = middle;

        Assert.DoesNotThrow(() =>
                aditivo.Add()
            , $"Não existe Intervalo de valores Para o total: {aditivo.DocTotal}");
        aditivo.GetByKey();
        Assert.AreEqual(aditivo.StatusEnum,
            ContractStatusEnum.PendingApproval);

        // A single approval by "manager", the only approver in the interval's model, is expected
        // to move the additive from PendingApproval to Approved.
        ModelosAprovacoes.Aprova_Aditivo("manager", aditivo.Id, 1);
        aditivo.GetByKey();
        Assert.AreEqual(aditivo.StatusEnum,
            ContractStatusEnum.Approved);
    }


    /// <summary>
    /// A helper rather than a test: it sets up an automatic model for the Contract place so the new
    /// contract is not held for approval. It then saves and reloads the setup contract, activates
    /// it, and returns it for an additive to be filled from.
    /// </summary>
    public Contract AddContract()
    {
        ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        var contract = this.GetSetupContract();
        contract.Add();
        contract.GetByKey();
        contract.Active();
        return contract;
    }
}
