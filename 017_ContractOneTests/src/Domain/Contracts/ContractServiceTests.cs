/*
 * Unit tests for ContractService. Each test builds a fresh service over Moq mocks of its
 * repository, undertaking, line-delivery, user-field, status-change and transaction collaborators.
 * Each test arranges mock returns, calls one service method, then checks the returned object, the
 * contract's status, or which collaborator calls were made and how often. Together they pin down
 * lookups (single, batched, deduplicated and missing), that Update writes status history before
 * saving inside a transaction, and the rules that decide whether a contract is closed or blocked
 * by pending deliveries and open orders.
 */
using ContractOne.Common.Sbo;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLineDeliveries;
using ContractOne.Domain.Contracts.ContractProducts;
using ContractOne.Domain.Contracts.ContractStatusChanges;
using ContractOne.Domain.Contracts.Exceptions;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Settings;
using ContractOne.Domain.UserFieldsDoc;
using ContractOne.Tests.Domain.Contracts.Helpers;
using Moq;

namespace ContractOne.Tests.Domain.Contracts;

[TestFixture]
public class ContractServiceTests
{
    /// <summary>
    /// Setup replaces every mock before each test, so arranged returns and recorded call counts
    /// never carry over from one test to the next.
    /// </summary>
    private Mock<IContractRepository> _contractRepositoryMock;
    private Mock<IContractUndertakingService> _contractUndertakingServiceMock;
    private Mock<IContractLineDeliveryService> _contractLineDeliveryServiceMock;
    private Mock<IUserFieldDService> _userFieldDServiceMock;
    private Mock<IContractStatusChangeService> _contractStatusChangeServiceMock;
    private Mock<ITransactionControl> _transactionControlMock;

    [SetUp]
    public void Setup()
    {
        _contractRepositoryMock = new Mock<IContractRepository>();
        _contractUndertakingServiceMock = new Mock<IContractUndertakingService>();
        _contractLineDeliveryServiceMock = new Mock<IContractLineDeliveryService>();
        _userFieldDServiceMock = new Mock<IUserFieldDService>();
        _contractStatusChangeServiceMock = new Mock<IContractStatusChangeService>();
        _transactionControlMock = new Mock<ITransactionControl>();
        // StartTrans returns the same mock, so whatever the service later calls on the returned
        // transaction, such as Complete, is recorded on this mock. Without this setup a loose Moq
        // mock would return null for the interface, and the Update tests could not verify
        // Complete.
        _transactionControlMock.Setup(t => t.StartTrans()).Returns(_transactionControlMock.Object);
    }

    /// <summary>
    /// Builds the service under test over the current mock objects. Setups added after this call
    /// still apply, because the service holds the same mock instances.
    /// </summary>
    private ContractService CriaSut() => new(
        _contractRepositoryMock.Object,
        _contractUndertakingServiceMock.Object,
        _contractLineDeliveryServiceMock.Object,
        _userFieldDServiceMock.Object,
        _contractStatusChangeServiceMock.Object,
        _transactionControlMock.Object);

    [Test]
    public void Get_DeveRetornarContrato_QuandoRepositorioEncontrarOContrato()
    {
        var contrato = ContractProcessHelper.CriaContrato(7);
        // Only id 7 is set up. SameAs then requires the service to hand back the repository's own
        // instance, not a copy.
        _contractRepositoryMock.Setup(r => r.Get(7)).Returns(contrato);
        var sut = CriaSut();

        var resultado = sut.Get(7);

        Assert.That(resultado, Is.SameAs(contrato));
    }

    [Test]
    public void Get_DeveLancarExcecao_QuandoRepositorioNaoEncontrarOContrato()
    {
        // Every id yields null. The test expects a plain Exception whose message includes the
        // requested id.
        _contractRepositoryMock.Setup(r => r.Get(It.IsAny<int>())).Returns((Contract)null);
        var sut = CriaSut();

        // NUnit's Assert.Throws matches the exact type, so a subclass of Exception thrown here
        // would fail the test.
        var ex = Assert.Throws<Exception>(() => sut.Get(99));

        Assert.That(ex.Message, Does.Contain("99"));
    }

    [Test]
    public void GetContracts_DeveRetornarContratos_QuandoTodosOsIdsForemEncontrados()
    {
        var ids = new List<int> { 1, 2 };
        var contratos = new List<Contract> { ContractProcessHelper.CriaContrato(1), ContractProcessHelper.CriaContrato(2) };
        _contractRepositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>())).Returns(contratos);
        var sut = CriaSut();

        var resultado = sut.GetContracts(ids);

        // EquivalentTo ignores order, so the test only requires that contracts for exactly ids 1
        // and 2 come back.
        Assert.That(resultado.Select(c => c.Id), Is.EquivalentTo(ids));
    }

    [Test]
    public void GetContracts_DeveConsultarRepositorioUmaUnicaVez_QuandoQuantidadeDeIdsForMenorQueOLimite()
    {
        // Three ids stay under the batch limit, so a single repository query is expected.
        var ids = new List<int> { 1, 2, 3 };
        _contractRepositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
            .Returns(ids.Select(id => ContractProcessHelper.CriaContrato(id)).ToList());
        var sut = CriaSut();

        sut.GetContracts(ids);

        _contractRepositoryMock.Verify(r => r.GetByIds(It.IsAny<IEnumerable<int>>()), Times.Once);
    }

    [Test]
    public void GetContracts_DeveDesconsiderarIdsDuplicados_QuandoHouverRepeticaoNaEntrada()
    {
        var idsComRepeticao = new List<int> { 1, 1, 2 };
        var idsConsultados = new List<int>();
        // The callback captures the ids the service actually sends. EqualTo on the list checks
        // order, so {1, 1, 2} must reach the repository as 1 then 2: duplicates are dropped and
        // first-seen order is kept.
        _contractRepositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
            .Callback<IEnumerable<int>>(lista => idsConsultados.AddRange(lista))
            .Returns(new List<Contract> { ContractProcessHelper.CriaContrato(1), ContractProcessHelper.CriaContrato(2) });
        var sut = CriaSut();

        sut.GetContracts(idsComRepeticao);

        Assert.That(idsConsultados, Is.EqualTo(new List<int> { 1, 2 }));
    }

    [Test]
    public void GetContracts_DeveConsultarRepositorioEmLotes_QuandoQuantidadeDeIdsUltrapassarOLimite()
    {
        // 2001 ids must produce exactly two GetByIds calls, which holds only for a batch size from
        // 1001 to 2000. For example, a limit of 2000 gives batches of 2000 and 1.
        var ids = Enumerable.Range(1, 2001).ToList();
        // Each batch gets contracts for exactly the ids it carried. A total of 2001 therefore
        // shows that every batch's results are concatenated and none is lost or duplicated.
        _contractRepositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
            .Returns<IEnumerable<int>>(lote => lote.Select(id => ContractProcessHelper.CriaContrato(id)).ToList());
        var sut = CriaSut();

        var resultado = sut.GetContracts(ids);

        // Assert.Multiple reports both the call-count and the result-count failures together,
        // rather than stopping at the first.
        Assert.Multiple(() =>
        {
            _contractRepositoryMock.Verify(r => r.GetByIds(It.IsAny<IEnumerable<int>>()), Times.Exactly(2));
            Assert.That(resultado, Has.Count.EqualTo(2001));
        });
    }

    [Test]
    public void GetContracts_DeveLancarExcecao_QuandoAlgumContratoNaoForRetornado()
    {
        var ids = new List<int> { 1, 2 };
        // Only contract 1 comes back for ids 1 and 2, so the service must detect the missing id
        // and name it, 2, in the exception message.
        _contractRepositoryMock.Setup(r => r.GetByIds(It.IsAny<IEnumerable<int>>()))
            .Returns(new List<Contract> { ContractProcessHelper.CriaContrato(1) });
        var sut = CriaSut();

        var ex = Assert.Throws<Exception>(() => sut.GetContracts(ids));

        Assert.That(ex.Message, Does.Contain("2"));
    }

    [Test]
    public void Add_DeveDelegarParaRepositorio_QuandoContratoForInformado()
    {
        var contrato = ContractProcessHelper.CriaContrato();
        var sut = CriaSut();

        sut.Add(contrato);

        // Add is expected to pass the same contract instance straight to the repository, once.
        _contractRepositoryMock.Verify(r => r.Add(contrato), Times.Once);
    }

    [Test]
    public void Update_DeveDelegarParaRepositorio_QuandoContratoForInformado()
    {
        var contrato = ContractProcessHelper.CriaContrato();
        var sut = CriaSut();

        sut.Update(contrato);

        _contractRepositoryMock.Verify(r => r.Update(contrato), Times.Once);
    }

    [Test]
    public void Update_DeveRegistrarMudancaDeStatusAntesDeGravar_QuandoChamado()
    {
        // Contract 5 is created as Closed, so the status-change service should be asked to record
        // Closed for id 5.
        var contrato = ContractProcessHelper.CriaContrato(5, status: ContractStatusEnum.Closed);
        var ordem = new List<string>();
        // Each callback appends a marker, turning the call sequence into a list that can be
        // compared afterwards.
        _contractStatusChangeServiceMock.Setup(s => s.AddIfChanged(5, ContractStatusEnum.Closed))
            .Callback(() => ordem.Add("historico"));
        _contractRepositoryMock.Setup(r => r.Update(contrato)).Callback(() => ordem.Add("contrato"));
        var sut = CriaSut();

        sut.Update(contrato);

        // History must be recorded before the contract row is written, and the transaction
        // completed once after both steps.
        Assert.That(ordem, Is.EqualTo(new[] { "historico", "contrato" }));
        _transactionControlMock.Verify(t => t.Complete(), Times.Once);
    }

    [Test]
    public void Update_NaoDeveConcluirTransacao_QuandoGravacaoDoContratoFalhar()
    {
        var contrato = ContractProcessHelper.CriaContrato(status: ContractStatusEnum.Closed);
        // The repository save throws, to check how the service behaves when a write fails inside
        // the transaction.
        _contractRepositoryMock.Setup(r => r.Update(contrato)).Throws(new Exception("falha"));
        var sut = CriaSut();

        Assert.Throws<Exception>(() => sut.Update(contrato));
        // The exception must propagate and Complete must never run, so a failed save is not
        // committed together with an already recorded status change.
        _transactionControlMock.Verify(t => t.Complete(), Times.Never);
    }

    [Test]
    public void GetAllContracts_DeveRetornarListaDoRepositorio_QuandoChamado()
    {
        var contratos = new List<Contract> { ContractProcessHelper.CriaContrato() };
        _contractRepositoryMock.Setup(r => r.GetAllContracts()).Returns(contratos);
        var sut = CriaSut();

        var resultado = sut.GetAllContracts();

        // SameAs requires the repository's list itself to be returned.
        Assert.That(resultado, Is.SameAs(contratos));
    }

    [Test]
    public void GetAllContractsError_DeveRepassarIdsParaRepositorio_QuandoChamado()
    {
        var idsComErro = new List<int> { 3, 4 };
        var contratos = new List<Contract> { ContractProcessHelper.CriaContrato(3) };
        // Moq matches a List argument by reference, so this setup only fires if the service passes
        // the caller's own list object through unchanged.
        _contractRepositoryMock.Setup(r => r.GetAllContractsError(idsComErro)).Returns(contratos);
        var sut = CriaSut();

        var resultado = sut.GetAllContractsError(idsComErro);

        Assert.That(resultado, Is.SameAs(contratos));
    }

    [Test]
    public void GetUserFieldsWithValue_DeveDelegarParaUserFieldDService_QuandoChamado()
    {
        var campos = new List<UserFieldD> { new() };
        // Any params builder matches, so only the pass-through of tYES and of the returned list is
        // checked here, not how id 10 is placed in the builder.
        _userFieldDServiceMock.Setup(s => s.GetUserFieldsWithValue(
            It.IsAny<IUserFieldDWithValueParamsBuilder>(), eYesNo.tYES)).Returns(campos);
        var sut = CriaSut();

        var resultado = sut.GetUserFieldsWithValue(10, eYesNo.tYES);

        Assert.That(resultado, Is.SameAs(campos));
    }

    [Test]
    public void FillUserFieldsTempInContract_DevePreencherCamposDoUsuario_QuandoServicoRetornarCampos()
    {
        var contrato = ContractProcessHelper.CriaContrato();
        // A pre-existing temp field is added first, to show what happens to old entries.
        contrato.UserFieldsTemp.Add(new UserFieldD());
        var camposRetornados = new List<UserFieldD> { new(), new() };
        _userFieldDServiceMock.Setup(s => s.GetUserFieldsWithValue(
            It.IsAny<IUserFieldDWithValueParamsBuilder>(), It.IsAny<eYesNo>())).Returns(camposRetornados);
        var sut = CriaSut();

        sut.FillUserFieldsTempInContract(contrato, eYesNo.tNO);

        // After the call the collection must hold exactly the two returned fields, so the earlier
        // entry is replaced rather than appended to.
        Assert.That(contrato.UserFieldsTemp, Is.EqualTo(camposRetornados));
    }

    [Test]
    public void UpdateStatusContractIfAmountFinalized_DeveEncerrarEAtualizar_QuandoContratoDeFornecedorComEncerramentoAutomatico()
    {
        // A Provider contract with every line finalized is expected to be closed and saved. The
        // first CriaSetting argument turns the linked-document checks on or off, as the
        // CloseContractIfNotPending tests below show; here it is off.
        var contrato = ContractProcessHelper.CriaContrato(tipo: ContractTypeEnum.Provider);
        var setting = ContractProcessHelper.CriaSetting(false, 0m, false);
        _contractRepositoryMock.Setup(r => r.AllLinesFinalized(contrato.Id)).Returns(true);
        // An empty undertaking list lets the close path run through the undertaking lookup without
        // releasing any products.
        _contractUndertakingServiceMock.Setup(s => s.GetContractUndertakingIdsByContractId(contrato.Id)).Returns(new List<int>());
        var sut = CriaSut();

        sut.UpdateStatusContractIfAmountFinalized(contrato, setting);

        Assert.Multiple(() =>
        {
            // The status is changed in memory on the passed contract, and the repository update is
            // expected exactly once.
            Assert.That(contrato.ContractStatusEnum, Is.EqualTo(ContractStatusEnum.Closed));
            _contractRepositoryMock.Verify(r => r.Update(contrato), Times.Once);
        });
    }

    [Test]
    public void CloseContractIfAmountFinalized_DeveEncerrarEAtualizar_QuandoContratoEncerraComSaldoZeradoETodasAsLinhasFinalizadas()
    {
        var contrato = ContractProcessHelper.CriaContrato();
        var setting = ContractProcessHelper.CriaSetting(false, 0m, false);
        // With all lines finalized, the default contract is expected to move to Closed and be
        // saved.
        _contractRepositoryMock.Setup(r => r.AllLinesFinalized(contrato.Id)).Returns(true);
        _contractUndertakingServiceMock.Setup(s => s.GetContractUndertakingIdsByContractId(contrato.Id)).Returns(new List<int>());
        var sut = CriaSut();

        sut.CloseContractIfAmountFinalized(contrato, setting);

        Assert.Multiple(() =>
        {
            Assert.That(contrato.ContractStatusEnum, Is.EqualTo(ContractStatusEnum.Closed));
            _contractRepositoryMock.Verify(r => r.Update(contrato), Times.Once);
        });
    }

    [Test]
    public void CloseContractIfAmountFinalized_DeveApenasAtualizar_QuandoNemTodasAsLinhasEstiveremFinalizadas()
    {
        var contrato = ContractProcessHelper.CriaContrato();
        var setting = ContractProcessHelper.CriaSetting(false, 0m, false);
        // Lines not all finalized: the status must stay Active, yet Update is still expected once,
        // so the contract is saved either way.
        _contractRepositoryMock.Setup(r => r.AllLinesFinalized(contrato.Id)).Returns(false);
        var sut = CriaSut();

        sut.CloseContractIfAmountFinalized(contrato, setting);

        Assert.Multiple(() =>
        {
            Assert.That(contrato.ContractStatusEnum, Is.EqualTo(ContractStatusEnum.Active));
            _contractRepositoryMock.Verify(r => r.Update(contrato), Times.Once);
        });
    }

    [Test]
    public void CloseContractIfNotPending_DeveEncerrarSemConsultarRepositorio_QuandoNotValidBalanceForVerdadeiro()
    {
        var contrato = ContractProcessHelper.CriaContrato();
        var setting = ContractProcessHelper.CriaSetting(false, 0m, false);
        _contractUndertakingServiceMock.Setup(s => s.GetContractUndertakingIdsByContractId(contrato.Id)).Returns(new List<int>());
        var sut = CriaSut();

        // With notValidBalance true the contract closes without asking the repository whether its
        // lines are finalized.
        sut.CloseContractIfNotPending(contrato, setting, notValidBalance: true);

        Assert.Multiple(() =>
        {
            Assert.That(contrato.ContractStatusEnum, Is.EqualTo(ContractStatusEnum.Closed));
            // Never means the finalized-lines check is skipped entirely, not merely ignored.
            _contractRepositoryMock.Verify(r => r.AllLinesFinalized(It.IsAny<int>()), Times.Never);
        });
    }

    [Test]
    public void CloseContractIfNotPending_NaoDeveAlterarStatus_QuandoContratoJaEstiverEncerrado()
    {
        // The contract is already Closed before the call, even though all lines report finalized.
        var contrato = ContractProcessHelper.CriaContrato(status: ContractStatusEnum.Closed);
        var setting = ContractProcessHelper.CriaSetting(false, 0m, false);
        _contractRepositoryMock.Setup(r => r.AllLinesFinalized(contrato.Id)).Returns(true);
        var sut = CriaSut();

        sut.CloseContractIfNotPending(contrato, setting, notValidBalance: false);

        // The undertaking lookup belongs to the close path, so its absence shows that the close
        // steps are not repeated for an already closed contract.
        _contractUndertakingServiceMock.Verify(s => s.GetContractUndertakingIdsByContractId(It.IsAny<int>()), Times.Never);
    }

    [Test]
    public void CloseContractIfNotPending_NaoDeveEncerrar_QuandoNenhumaLinhaEstiverFinalizada()
    {
        var contrato = ContractProcessHelper.CriaContrato();
        var setting = ContractProcessHelper.CriaSetting(false, 0m, false);
        // AllLinesFinalized returns false, so the contract must remain Active.
        _contractRepositoryMock.Setup(r => r.AllLinesFinalized(contrato.Id)).Returns(false);
        var sut = CriaSut();

        sut.CloseContractIfNotPending(contrato, setting, notValidBalance: false);

        Assert.That(contrato.ContractStatusEnum, Is.EqualTo(ContractStatusEnum.Active));
    }

    [Test]
    public void CloseContractIfNotPending_DeveValidarDocumentosVinculados_QuandoContratoDeClienteEParametroHabilitado()
    {
        var contrato = ContractProcessHelper.CriaContrato();
        // The first setting argument is true, so the linked-document checks run. An empty delivery
        // list and no open orders let both pass.
        var setting = ContractProcessHelper.CriaSetting(true, 0m, false);
        _contractRepositoryMock.Setup(r => r.AllLinesFinalized(contrato.Id)).Returns(true);
        _contractLineDeliveryServiceMock.Setup(s => s.GetByContractId(contrato.Id)).Returns(new List<ContractLineDelivery>());
        _contractLineDeliveryServiceMock.Setup(s => s.GetDeliveriesWithOpenOrders(contrato.Id)).Returns(false);
        _contractUndertakingServiceMock.Setup(s => s.GetContractUndertakingIdsByContractId(contrato.Id)).Returns(new List<int>());
        var sut = CriaSut();

        sut.CloseContractIfNotPending(contrato, setting, notValidBalance: false);

        Assert.Multiple(() =>
        {
            _contractLineDeliveryServiceMock.Verify(s => s.GetByContractId(contrato.Id), Times.Once);
            _contractLineDeliveryServiceMock.Verify(s => s.GetDeliveriesWithOpenOrders(contrato.Id), Times.Once);
            // Both checks run once each and then the close goes ahead.
            Assert.That(contrato.ContractStatusEnum, Is.EqualTo(ContractStatusEnum.Closed));
        });
    }

    [Test]
    public void CloseContractIfNotPending_NaoDeveValidarDocumentosVinculados_QuandoParametroEstiverDesabilitado()
    {
        var contrato = ContractProcessHelper.CriaContrato();
        var setting = ContractProcessHelper.CriaSetting(false, 0m, false);
        _contractRepositoryMock.Setup(r => r.AllLinesFinalized(contrato.Id)).Returns(true);
        _contractUndertakingServiceMock.Setup(s => s.GetContractUndertakingIdsByContractId(contrato.Id)).Returns(new List<int>());
        var sut = CriaSut();

        sut.CloseContractIfNotPending(contrato, setting, notValidBalance: false);

        // With the setting off, the delivery lookup is never made, so neither pending-document
        // check runs.
        _contractLineDeliveryServiceMock.Verify(s => s.GetByContractId(It.IsAny<int>()), Times.Never);
    }

    [Test]
    public void CloseContractIfNotPending_NaoDeveEncerrar_QuandoExistirEntregaComPendenciaDeDevolucao()
    {
        var contrato = ContractProcessHelper.CriaContrato();
        var setting = ContractProcessHelper.CriaSetting(true, 0m, false);
        _contractRepositoryMock.Setup(r => r.AllLinesFinalized(contrato.Id)).Returns(true);
        // One delivery is returned, and any Sbo delivery-line query reports lines present, which
        // counts as an item still awaiting return.
        _contractLineDeliveryServiceMock.Setup(s => s.GetByContractId(contrato.Id))
            .Returns(new List<ContractLineDelivery> { ContractProcessHelper.CriaContractLineDelivery(1, 10) });
        _contractLineDeliveryServiceMock.Setup(s => s.GetSboDeliveryLines(It.IsAny<int>())).Returns(true);
        var sut = CriaSut();

        // Closing must throw the pending-return exception and leave the status Active, so the
        // check runs before the status is changed.
        Assert.Throws<ContractItemPendingReturnException>(() => sut.CloseContractIfNotPending(contrato, setting, notValidBalance: false));
        Assert.That(contrato.ContractStatusEnum, Is.EqualTo(ContractStatusEnum.Active));
    }

    [Test]
    public void SetProductsAvailable_DeveLiberarProdutosDeCadaEmpreendimento_QuandoExistiremEmpreendimentos()
    {
        // Contract 3 has undertakings 10 and 20. Each must be released exactly once, one call per
        // id.
        _contractUndertakingServiceMock.Setup(s => s.GetContractUndertakingIdsByContractId(3)).Returns(new List<int> { 10, 20 });
        var sut = CriaSut();

        sut.SetProductsAvailable(3);

        Assert.Multiple(() =>
        {
            _contractUndertakingServiceMock.Verify(s => s.SetProductsAvailable(10), Times.Once);
            _contractUndertakingServiceMock.Verify(s => s.SetProductsAvailable(20), Times.Once);
        });
    }

    [Test]
    public void CheckDeliveryWithoutDevolution_NaoDeveLancarExcecao_QuandoNaoExistiremEntregas()
    {
        _contractLineDeliveryServiceMock.Setup(s => s.GetByContractId(1)).Returns(new List<ContractLineDelivery>());
        var sut = CriaSut();

        // No deliveries means nothing can be pending, even with an empty message.
        Assert.DoesNotThrow(() => sut.CheckDeliveryWithoutDevolution(1, ""));
    }

    [Test]
    public void CheckDeliveryWithoutDevolution_NaoDeveLancarExcecao_QuandoEntregasNaoPossuiremLinhasNoSbo()
    {
        _contractLineDeliveryServiceMock.Setup(s => s.GetByContractId(1))
            .Returns(new List<ContractLineDelivery> { ContractProcessHelper.CriaContractLineDelivery(1, 10) });
        // A delivery exists but has no Sbo delivery lines, so no pending return is reported.
        _contractLineDeliveryServiceMock.Setup(s => s.GetSboDeliveryLines(It.IsAny<int>())).Returns(false);
        var sut = CriaSut();

        Assert.DoesNotThrow(() => sut.CheckDeliveryWithoutDevolution(1, ""));
    }

    [Test]
    public void CheckDeliveryWithoutDevolution_DeveLancarExcecaoComMensagemPadrao_QuandoNaoForInformadaMensagem()
    {
        _contractLineDeliveryServiceMock.Setup(s => s.GetByContractId(1))
            .Returns(new List<ContractLineDelivery> { ContractProcessHelper.CriaContractLineDelivery(1, 55) });
        // Only value 55, the second argument of CriaContractLineDelivery, is set up to return
        // true. Other values fall back to false on the loose mock, so the throw proves the service
        // queries each delivery by that value.
        _contractLineDeliveryServiceMock.Setup(s => s.GetSboDeliveryLines(55)).Returns(true);
        var sut = CriaSut();

        var ex = Assert.Throws<ContractItemPendingReturnException>(() => sut.CheckDeliveryWithoutDevolution(1, ""));

        // An empty message must fall back to the default message of the parameterless exception.
        Assert.That(ex.Message, Is.EqualTo(new ContractItemPendingReturnException().Message));
    }

    [Test]
    public void CheckDeliveryWithoutDevolution_DeveLancarExcecaoComMensagemInformada_QuandoMensagemForInformada()
    {
        _contractLineDeliveryServiceMock.Setup(s => s.GetByContractId(1))
            .Returns(new List<ContractLineDelivery> { ContractProcessHelper.CriaContractLineDelivery(1, 55) });
        _contractLineDeliveryServiceMock.Setup(s => s.GetSboDeliveryLines(55)).Returns(true);
        var sut = CriaSut();

        // A non-empty message is expected to be used verbatim as the exception message.
        var ex = Assert.Throws<ContractItemPendingReturnException>(() => sut.CheckDeliveryWithoutDevolution(1, "mensagem customizada de devolução"));

        Assert.That(ex.Message, Is.EqualTo("mensagem customizada de devolução"));
    }

    [Test]
    public void CheckDeliveryWithOpenOrders_NaoDeveLancarExcecao_QuandoNaoExistiremPedidosEmAberto()
    {
        // No open orders means the check passes.
        _contractLineDeliveryServiceMock.Setup(s => s.GetDeliveriesWithOpenOrders(1)).Returns(false);
        var sut = CriaSut();

        Assert.DoesNotThrow(() => sut.CheckDeliveryWithOpenOrders(1, ""));
    }

    [Test]
    public void CheckDeliveryWithOpenOrders_DeveLancarExcecaoComMensagemPadrao_QuandoNaoForInformadaMensagem()
    {
        _contractLineDeliveryServiceMock.Setup(s => s.GetDeliveriesWithOpenOrders(1)).Returns(true);
        var sut = CriaSut();

        // Open orders raise ContractHasItemDeliveredWithPendingDevolutionException, with its
        // default message when none is given.
        var ex = Assert.Throws<ContractHasItemDeliveredWithPendingDevolutionException>(() => sut.CheckDeliveryWithOpenOrders(1, ""));

        Assert.That(ex.Message, Is.EqualTo(new ContractHasItemDeliveredWithPendingDevolutionException().Message));
    }

    [Test]
    public void CheckDeliveryWithOpenOrders_DeveLancarExcecaoComMensagemInformada_QuandoMensagemForInformada()
    {
        _contractLineDeliveryServiceMock.Setup(s => s.GetDeliveriesWithOpenOrders(1)).Returns(true);
        var sut = CriaSut();

        var ex = Assert.Throws<ContractHasItemDeliveredWithPendingDevolutionException>(() => sut.CheckDeliveryWithOpenOrders(1, "mensagem customizada de pedido em aberto"));

        // The caller's message replaces the default text exactly.
        Assert.That(ex.Message, Is.EqualTo("mensagem customizada de pedido em aberto"));
    }

    [Test]
    public void CheckPendingLinkedDocument_NaoDeveLancarExcecao_QuandoNaoHouverPendencias()
    {
        // CheckPendingLinkedDocument combines the delivery-return and open-order checks. With
        // neither pending it must not throw.
        _contractLineDeliveryServiceMock.Setup(s => s.GetByContractId(1)).Returns(new List<ContractLineDelivery>());
        _contractLineDeliveryServiceMock.Setup(s => s.GetDeliveriesWithOpenOrders(1)).Returns(false);
        var sut = CriaSut();

        Assert.DoesNotThrow(() => sut.CheckPendingLinkedDocument(1));
    }

    [Test]
    public void CheckPendingLinkedDocument_DeveLancarExcecaoComIdDoContrato_QuandoHouverEntregaSemDevolucao()
    {
        // Contract 77 has a delivery whose value 55 reports Sbo lines. The pending-return
        // exception must mention the contract id, 77.
        _contractLineDeliveryServiceMock.Setup(s => s.GetByContractId(77))
            .Returns(new List<ContractLineDelivery> { ContractProcessHelper.CriaContractLineDelivery(1, 55) });
        _contractLineDeliveryServiceMock.Setup(s => s.GetSboDeliveryLines(55)).Returns(true);
        var sut = CriaSut();

        var ex = Assert.Throws<ContractItemPendingReturnException>(() => sut.CheckPendingLinkedDocument(77));

        Assert.That(ex.Message, Does.Contain("77"));
    }

    [Test]
    public void CheckPendingLinkedDocument_DeveLancarExcecaoComIdDoContrato_QuandoHouverPedidoEmAberto()
    {
        // No deliveries, so the return check passes. The open-order check then fails for contract
        // 88, and its exception must mention 88.
        _contractLineDeliveryServiceMock.Setup(s => s.GetByContractId(88)).Returns(new List<ContractLineDelivery>());
        _contractLineDeliveryServiceMock.Setup(s => s.GetDeliveriesWithOpenOrders(88)).Returns(true);
        var sut = CriaSut();

        var ex = Assert.Throws<ContractHasItemDeliveredWithPendingDevolutionException>(() => sut.CheckPendingLinkedDocument(88));

        Assert.That(ex.Message, Does.Contain("88"));
    }
}
