/*
 * Tests for ContractAdditiveMultipleAdjustmentService.AddContractAdditiveMultipleAdjustment, which
 * applies a multi-part adjustment additive to a contract. Each test builds a fresh service through
 * CriaSut from the mocked collaborators and points the contract lookup at a helper-built contract
 * with ConfiguraContrato. It then calls the method with a contract id, an adjustment whose Chk
 * flags pick the changes to apply, and a conclusion-date record. Success is read from
 * ContractAdditiveMultipleAdjustmentsList and from the mutated contract, lines, installments and
 * apportionments. Rejections are read from ContractAdditiveMultipleAdjustmentHistoricList and from
 * calls to the historic service, which cover validation errors, pending work on the contract,
 * unknown deposits and a failing or empty contract lookup.
 */
using ContractOne.Domain;
using ContractOne.Domain.Additivies;
using ContractOne.Domain.Additivies.Exceptions;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Common;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.Contracts.Disagreement;
using ContractOne.Domain.Contracts.Patrimony;
using ContractOne.Domain.Measurements;
using ContractOne.Tests.Domain.Additivies.Helpers;
using Moq;

namespace ContractOne.Tests.Domain.Additivies;

/// <summary>
/// Tests are grouped by region: construction, the happy path, contract updates, conclusion dates,
/// payment terms, deposits, errors with history, pending items, deposit checks and contract lookup
/// failures.
/// </summary>
[TestFixture]
public class ContractAdditiveMultipleAdjustmentServiceTests
{
    /// <summary>
    /// Expected user name that the assertions compare with the additive's UserName. It must match
    /// what the connected-user collaborator reports.
    /// </summary>
    private const string USUARIO_CONECTADO = "usuario.teste";
    /// <summary>
    /// Expected numeric id of the connected user, compared with the additive's CreatedBy.
    /// </summary>
    private const int ID_USUARIO_CONECTADO = 7;
    /// <summary>
    /// Expected server date, compared with the additive's DateAdd and CreateDate. The historic
    /// assertions further down use DateTime.Today instead of this value.
    /// </summary>
    private static readonly DateTime DATA_SERVIDOR = new(2026, 04, 15);

    /// <summary>
    /// Builds contracts, adjustments, conclusion dates, lines, installments and apportionments, and
    /// exposes the CONTRACT_ID and CONTRACT_ADDITIVE_ID constants the assertions use.
    /// </summary>
    private AdditiveTestHelper _helper;
    /// <summary>
    /// One mock per constructor dependency of the service. Tests configure the few they need and
    /// verify calls on others, such as the historic, date-conclusion, line, installment and
    /// apportionment services.
    /// </summary>
    private Mock<IContractAdditiveMultipleAdjustmentRepository> _contractAdditiveMultipleAdjustmentRepositoryMock;
    private Mock<IContractService> _contractServiceMock;
    private Mock<IContractAdditiveMultipleAdjustmentHistoricService> _contractAdditiveMultipleAdjustmentHistoricServiceMock;
    private Mock<IApportionmentService> _apportionmentServiceMock;
    private Mock<IInstallmentService> _installmentServiceMock;
    private Mock<IContractDownPaymentService> _contractDownPaymentServiceMock;
    private Mock<IMeasurementService> _measurementServiceMock;
    private Mock<IDisagreementContractService> _disagreementContractServiceMock;
    private Mock<IStockPatrimonyService> _stockPatrimonyServiceMock;
    private Mock<IContractAdditiveDateConclusionService> _contractAdditiveDateConclusionServiceMock;
    private Mock<IContractAdditiveService> _contractAdditiveServiceMock;
    private Mock<IConnectedUser> _connectedUserMock;
    private Mock<IContractLineService> _contractLineServiceMock;
    private Mock<IServerDate> _serverDateMock;

    /// <summary>
    /// Additive captured for the field-by-field assertions in the test that checks how the additive
    /// is filled. Read with no null check, so that test needs it to be set.
    /// </summary>
    private ContractAdditive? _aditivoIncluido;
    /// <summary>
    /// Contract captured after the service updates it. The payment method, branch, participation,
    /// date and payment-term tests read its fields.
    /// </summary>
    private Contract? _contratoAtualizado;

    /// <summary>
    /// NUnit by default uses one fixture instance for all its tests, so this single helper is
    /// shared by every test rather than rebuilt per test.
    /// </summary>
    public ContractAdditiveMultipleAdjustmentServiceTests()
    {
        _helper = new AdditiveTestHelper();
    }

    /// <summary>
    /// Each call creates a new service, so the adjustment and historic lists start empty in every
    /// test. A test must configure its mocks before or after this call but before the act step.
    /// </summary>
    private ContractAdditiveMultipleAdjustmentService CriaSut()
    {
        // Arguments are passed positionally, so their order has to follow the service
        // constructor's parameter order. Two swapped mocks of different interface types would not
        // compile, but the order still documents the dependency list.
        return new ContractAdditiveMultipleAdjustmentService(
            _contractAdditiveMultipleAdjustmentRepositoryMock.Object,
            _contractServiceMock.Object,
            _contractAdditiveMultipleAdjustmentHistoricServiceMock.Object,
            _apportionmentServiceMock.Object,
            _installmentServiceMock.Object,
            _contractDownPaymentServiceMock.Object,
            _measurementServiceMock.Object,
            _disagreementContractServiceMock.Object,
            _stockPatrimonyServiceMock.Object,
            _contractAdditiveDateConclusionServiceMock.Object,
            _contractAdditiveServiceMock.Object,
            _connectedUserMock.Object,
            _contractLineServiceMock.Object,
            _serverDateMock.Object
        );
    }

    /// <summary>
    /// Uses It.IsAny&lt;int&gt;, so any id the service asks for returns the given contract. Tests
    /// therefore do not depend on the exact id passed to Get.
    /// </summary>
    private void ConfiguraContrato(Contract contrato)
    {
        _contractServiceMock.Setup(c => c.Get(It.IsAny<int>())).Returns(contrato);
    }

    #region Construtor

    /// <summary>
    /// Guards the starting state that the later Has.Count.EqualTo(1) and Is.Empty checks rely on.
    /// Both public lists must be empty before any add call.
    /// </summary>
    [Test]
    public void Construtor_DeveIniciarAsListasDeAjustesEHistoricosVazias_QuandoOServicoForCriado()
    {
        // arrange
        var sut = CriaSut();

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractAdditiveMultipleAdjustmentsList, Is.Empty);
            Assert.That(sut.ContractAdditiveMultipleAdjustmentHistoricList, Is.Empty);
        });
    }

    #endregion

    #region Caminho feliz

    /// <summary>
    /// With no Chk flag forced off and no pending check set to true, the adjustment is accepted.
    /// Exactly one entry lands in the adjustments list and none in the historic list.
    /// </summary>
    [Test]
    public void
        AddContractAdditiveMultipleAdjustment_DeveIncluirOAditivoEOAjuste_QuandoNaoHouverErroDeValidacaoNemPendencia()
    {
        // arrange
        var contrato = _helper.CriaContratoValido();
        // The pending checks are not configured here, so this case relies on them reporting
        // nothing pending.
        ConfiguraContrato(contrato);
        var ajuste = _helper.CriaAjusteMultiploValido();
        ContractAdditiveDateConclusion dataConclusao = _helper.CriaDataConclusao();
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            ajuste, dataConclusao);

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractAdditiveMultipleAdjustmentsList, Has.Count.EqualTo(1));
            Assert.That(sut.ContractAdditiveMultipleAdjustmentHistoricList, Is.Empty);
        });
    }

    /// <summary>
    /// Checks that the accepted additive is approved and copies identity and totals from the
    /// contract (id, company, CardCode, CardName, type, document type, DocTotal). It also checks
    /// that the additive is typed as MultipleAdjustments, dated with the server date, attributed to
    /// the connected user and given non-empty Comments.
    /// </summary>
    [Test]
    public void
        AddContractAdditiveMultipleAdjustment_DevePreencherOAditivoComOsDadosDoContratoEDoUsuarioConectado_QuandoOAjusteForIncluido
        ()
    {
        // arrange
        Contract contrato = _helper.CriaContratoValido();
        ConfiguraContrato(contrato);
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            _helper.CriaAjusteMultiploValido(), _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(_aditivoIncluido.IsAproved(), Is.True);
            Assert.That(_aditivoIncluido.ContractId, Is.EqualTo(contrato.Id));
            Assert.That(_aditivoIncluido.CompanyId, Is.EqualTo(contrato.CompanyId));
            Assert.That(_aditivoIncluido.CardCode, Is.EqualTo(contrato.CardCode));
            Assert.That(_aditivoIncluido.CardName, Is.EqualTo(contrato.CardName));
            Assert.That(_aditivoIncluido.ContractTypeId, Is.EqualTo(contrato.ContractTypeId));
            Assert.That(_aditivoIncluido.TypeDocumentId, Is.EqualTo(contrato.TypeDocumentId));
            Assert.That(_aditivoIncluido.DocTotal, Is.EqualTo(contrato.DocTotal));
            Assert.That(_aditivoIncluido.TypeEnum, Is.EqualTo(ContractAdditiveTypeEnum.MultipleAdjustments));
            Assert.That(_aditivoIncluido.DateAdd, Is.EqualTo(DATA_SERVIDOR));
            Assert.That(_aditivoIncluido.CreateDate, Is.EqualTo(DATA_SERVIDOR));
            Assert.That(_aditivoIncluido.UserName, Is.EqualTo(USUARIO_CONECTADO));
            Assert.That(_aditivoIncluido.CreatedBy, Is.EqualTo(ID_USUARIO_CONECTADO));
            Assert.That(_aditivoIncluido.Comments, Is.Not.Null.And.Not.Empty);
        });
    }

    #endregion

    #region Atualizacao do contrato

    /// <summary>
    /// The adjustment from CriaAjusteMultiploValido is expected to carry NewPayMethod, which must
    /// end up as the contract's PaymentMethod.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveAtualizarAFormaDePagamentoDoContrato_QuandoAFormaDePagamentoForMarcada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        var ajuste = _helper.CriaAjusteMultiploValido();
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            ajuste, _helper.CriaDataConclusao());

        // assert
        Assert.That(_contratoAtualizado.PaymentMethod, Is.EqualTo(ajuste.NewPayMethod));
    }

    /// <summary>
    /// Both participation flags are set. With them, the contract's AccountsForParticipation is
    /// expected to become true.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveAtualizarAContabilizacaoPorParticipacaoDoContrato_QuandoAParticipacaoForMarcada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        // An adjustment built only with the two participation flags, leaving every other option at
        // its default.
        var ajuste = new ContractAdditiveMultipleAdjustment
        {
            ChkAsForParticipation = true, 
            ChkAccountsForParticipation = true
        };
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, ajuste, _helper.CriaDataConclusao());

        // assert
        Assert.That(_contratoAtualizado.AccountsForParticipation, Is.True);
    }

    /// <summary>
    /// After a branch change, the contract's CompanyId must equal the adjustment's NewCompanyId.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveAtualizarAFilialDoContrato_QuandoAFilialForMarcada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        // The helper builds an adjustment with branch 2 and warehouse code "02", and the assertion
        // reads the resulting NewCompanyId back from the adjustment.
        var ajuste = _helper.CriaAjusteMultiploDeTrocaDeFilial(2, "02");
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, ajuste, _helper.CriaDataConclusao());

        // assert
        Assert.That(_contratoAtualizado.CompanyId, Is.EqualTo(ajuste.NewCompanyId));
    }

    #endregion

    #region Data de conclusao

    /// <summary>
    /// With ChkAsForDate set, the conclusion record is sent once to the date-conclusion service.
    /// Before that, it is stamped with the additive id and with the contract's previous
    /// DateConclusion and DateEnd, so the old dates survive in the record.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveIncluirANovaDataDeConclusaoGuardandoAsDatasAnteriores_QuandoADataForMarcada()
    {
        // arrange
        var contrato = _helper.CriaContratoValido();
        ConfiguraContrato(contrato);
        var ajuste = new ContractAdditiveMultipleAdjustment {ChkAsForDate = true};
        ContractAdditiveDateConclusion dataConclusao = _helper.CriaDataConclusao();
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            ajuste, dataConclusao);

        // assert
        Assert.Multiple(() =>
        {
            // Verifies the exact instance passed in, not a copy, so the stamping assertions below
            // read the same object the service handed on.
            _contractAdditiveDateConclusionServiceMock.Verify(
                c => c.ContractAdditiveConclusionAdd(dataConclusao), Times.Once);
            // The expected id is CONTRACT_ADDITIVE_ID from the helper, so the additive's id must
            // be known before the conclusion record is filled.
            Assert.That(dataConclusao.ContractAdditiveId, Is.EqualTo(AdditiveTestHelper.CONTRACT_ADDITIVE_ID));
            Assert.That(dataConclusao.OldDate, Is.EqualTo(contrato.DateConclusion));
            Assert.That(dataConclusao.OldDateEnd, Is.EqualTo(contrato.DateEnd));
        });
    }

    /// <summary>
    /// Complements the test above: the contract itself must take NewDate as DateConclusion and
    /// NewDateEnd as DateEnd from the conclusion record.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveAtualizarAsDatasDoContrato_QuandoADataDeConclusaoForMarcada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        var ajuste = new ContractAdditiveMultipleAdjustment {ChkAsForDate = true};
        ContractAdditiveDateConclusion dataConclusao = _helper.CriaDataConclusao();
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, ajuste, dataConclusao);

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(_contratoAtualizado.DateConclusion, Is.EqualTo(dataConclusao.NewDate));
            Assert.That(_contratoAtualizado.DateEnd, Is.EqualTo(dataConclusao.NewDateEnd));
        });
    }

    /// <summary>
    /// The valid adjustment from the helper has no date flag. No conclusion record may be added,
    /// and the contract's dates must stay as they were.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_NaoDeveIncluirANovaDataDeConclusaoNemAlterarAsDatasDoContrato_QuandoADataNaoForMarcada()
    {
        // arrange
        var contrato = _helper.CriaContratoValido();
        ConfiguraContrato(contrato);
        ContractAdditiveDateConclusion dataConclusao = _helper.CriaDataConclusao();
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            _helper.CriaAjusteMultiploValido(), dataConclusao);

        // assert
        Assert.Multiple(() =>
        {
            // Times.Never with It.IsAny covers every argument, so even a different conclusion
            // instance must not reach the date-conclusion service.
            _contractAdditiveDateConclusionServiceMock.Verify(
                c => c.ContractAdditiveConclusionAdd(It.IsAny<ContractAdditiveDateConclusion>()), Times.Never);
            Assert.That(_contratoAtualizado.DateConclusion, Is.EqualTo(contrato.DateConclusion));
            Assert.That(_contratoAtualizado.DateEnd, Is.EqualTo(contrato.DateEnd));
        });
    }

    #endregion

    #region Condicao de pagamento

    /// <summary>
    /// For a customer contract with ChkPaymentTerms, the contract's GroupNum takes NewPaymentTerms.
    /// Example: OldPaymentTerms 1 and NewPaymentTerms 7 give GroupNum 7.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveAtualizarACondicaoDePagamentoDoContrato_QuandoOContratoForDeClienteEACondicaoForMarcada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido(ContractTypeEnum.Customer));
        var ajuste = new ContractAdditiveMultipleAdjustment
        {
            ChkPaymentTerms = true, 
            OldPaymentTerms = 1, 
            NewPaymentTerms = 7
        };
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, ajuste, _helper.CriaDataConclusao());

        // assert
        Assert.That(_contratoAtualizado.GroupNum, Is.EqualTo(7));
    }

    /// <summary>
    /// Same adjustment as above, but on the contract built with no type argument, which this test
    /// treats as a supplier contract. GroupNum must keep the contract's original value.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_NaoDeveAtualizarACondicaoDePagamentoDoContrato_QuandoOContratoForDeFornecedor()
    {
        // arrange
        Contract contrato = _helper.CriaContratoValido();
        ConfiguraContrato(contrato);
        var ajuste = new ContractAdditiveMultipleAdjustment
        {
            ChkPaymentTerms = true, 
            OldPaymentTerms = 1, 
            NewPaymentTerms = 7
        };
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, ajuste, _helper.CriaDataConclusao());

        // assert
        Assert.That(_contratoAtualizado.GroupNum, Is.EqualTo(contrato.GroupNum));
    }

    /// <summary>
    /// Payment terms are also pushed to every contract line. The single line returned by
    /// GetAllContractLinesLikendContract must get GroupNum 7 and be saved once through Update.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveAtualizarACondicaoDePagamentoDasLinhasDoContrato_QuandoACondicaoForMarcada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        var linha = _helper.CriaLinhaDeContrato();
        // It.IsAny<int> makes the line lookup answer for any contract id with the one line built
        // above.
        _contractLineServiceMock.Setup(c => c.GetAllContractLinesLikendContract(It.IsAny<int>()))
            .Returns([linha]);
        var ajuste = new ContractAdditiveMultipleAdjustment
        {
            ChkPaymentTerms = true, 
            OldPaymentTerms = 1, 
            NewPaymentTerms = 7
        };
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            ajuste, _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(linha.GroupNum, Is.EqualTo(7));
            _contractLineServiceMock.Verify(c => c.Update(linha), Times.Once);
        });
    }

    #endregion

    #region Deposito

    /// <summary>
    /// A branch change rewrites each line's WhsCode with the adjustment's NewWhsCode and saves the
    /// line once.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveAtualizarODepositoDasLinhasDoContrato_QuandoAFilialForMarcada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        var linha = _helper.CriaLinhaDeContrato();
        _contractLineServiceMock.Setup(c => c.GetAllContractLinesLikendContract(It.IsAny<int>()))
            .Returns([linha]);
        var ajuste = _helper.CriaAjusteMultiploDeTrocaDeFilial(2, "02");
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, ajuste, _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(linha.WhsCode, Is.EqualTo(ajuste.NewWhsCode));
            _contractLineServiceMock.Verify(c => c.Update(linha), Times.Once);
        });
    }

    /// <summary>
    /// With neither the branch nor the payment terms flagged, no line may be saved. Line updates
    /// are tied to those two options only.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_NaoDeveAtualizarAsLinhasDoContrato_QuandoNemAFilialNemACondicaoDePagamentoForemMarcadas()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            _helper.CriaAjusteMultiploValido(), _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            _contractLineServiceMock.Verify(c => c.Update(It.IsAny<ContractLine>()), Times.Never);
        });
    }

    /// <summary>
    /// For a customer contract, a branch change moves each open installment of each line to the new
    /// warehouse and saves it once. Installments are fetched per line by line.Id.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveAtualizarODepositoDasParcelasAbertas_QuandoOContratoForDeClienteEAFilialForMarcada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido(ContractTypeEnum.Customer));
        var linha = _helper.CriaLinhaDeContrato();
        _contractLineServiceMock.Setup(c => c.GetAllContractLinesLikendContract(It.IsAny<int>()))
            .Returns([linha]);
        var parcelaAberta = _helper.CriaParcela(InstallmentStatusEnum.Open);
        // Only the line's own id is matched here, so installments are found only when the service
        // asks with that exact id.
        _installmentServiceMock.Setup(c => c.GetInstalmentsByContractLine(linha.Id))
            .Returns([parcelaAberta]);
        var ajuste = _helper.CriaAjusteMultiploDeTrocaDeFilial(2, "02");
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, ajuste, _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(parcelaAberta.WhsCode, Is.EqualTo(ajuste.NewWhsCode));
            _installmentServiceMock.Verify(c => c.Update(parcelaAberta), Times.Once);
        });
    }

    /// <summary>
    /// A closed installment returned for the line must not be saved. Only installments with status
    /// Open take the new warehouse.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_NaoDeveAtualizarODepositoDasParcelasFechadas_QuandoOContratoForDeClienteEAFilialForMarcada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido(ContractTypeEnum.Customer));
        var linha = _helper.CriaLinhaDeContrato();
        _contractLineServiceMock.Setup(c => c.GetAllContractLinesLikendContract(It.IsAny<int>()))
            .Returns([linha]);
        var parcelaFechada = _helper.CriaParcela(InstallmentStatusEnum.Closed);
        _installmentServiceMock.Setup(c => c.GetInstalmentsByContractLine(linha.Id))
            .Returns([parcelaFechada]);
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            _helper.CriaAjusteMultiploDeTrocaDeFilial(2, "02"), _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            _installmentServiceMock.Verify(c => c.Update(It.IsAny<Installment>()), Times.Never);
        });
    }

    /// <summary>
    /// For a customer contract, a branch change sets both CompanyId and WhsCode on each
    /// apportionment of each line and saves it through UpdateApportionment once.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveAtualizarAFilialEODepositoDosRateios_QuandoOContratoForDeClienteEAFilialForMarcada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido(ContractTypeEnum.Customer));
        var linha = _helper.CriaLinhaDeContrato();
        _contractLineServiceMock.Setup(c => c.GetAllContractLinesLikendContract(It.IsAny<int>()))
            .Returns([linha]);
        var rateio = _helper.CriaRateio();
        _apportionmentServiceMock.Setup(c => c.GetApportionmentsByContractLine(linha.Id))
            .Returns([rateio]);
        var ajuste = _helper.CriaAjusteMultiploDeTrocaDeFilial(2, "02");
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, ajuste, _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(rateio.CompanyId, Is.EqualTo(ajuste.NewCompanyId));
            Assert.That(rateio.WhsCode, Is.EqualTo(ajuste.NewWhsCode));
            _apportionmentServiceMock.Verify(c => c.UpdateApportionment(rateio), Times.Once);
        });
    }

    /// <summary>
    /// For a supplier contract, a branch change still touches lines, but installments and
    /// apportionments must not even be queried.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_NaoDeveAtualizarParcelasNemRateios_QuandoOContratoForDeFornecedor()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        ContractLine linha = _helper.CriaLinhaDeContrato();
        _contractLineServiceMock.Setup(c => c.GetAllContractLinesLikendContract(It.IsAny<int>()))
            .Returns([linha]);
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            _helper.CriaAjusteMultiploDeTrocaDeFilial(2, "02"), _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            _installmentServiceMock.Verify(c => c.GetInstalmentsByContractLine(It.IsAny<int>()), Times.Never);
            _apportionmentServiceMock.Verify(c => c.GetApportionmentsByContractLine(It.IsAny<int>()), Times.Never);
        });
    }

    /// <summary>
    /// For a customer contract with only the payment terms flagged, installments and apportionments
    /// are not queried. That cascade follows the branch option, not the payment terms.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_NaoDeveAtualizarParcelasNemRateios_QuandoOContratoForDeClienteEApenasACondicaoDePagamentoForMarcada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido(ContractTypeEnum.Customer));
        ContractLine linha = _helper.CriaLinhaDeContrato();
        _contractLineServiceMock.Setup(c => c.GetAllContractLinesLikendContract(It.IsAny<int>()))
            .Returns([linha]);
        var ajuste = new ContractAdditiveMultipleAdjustment
        {
            ChkPaymentTerms = true, 
            OldPaymentTerms = 1, 
            NewPaymentTerms = 7
        };
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, ajuste, _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            _installmentServiceMock.Verify(c => c.GetInstalmentsByContractLine(It.IsAny<int>()), Times.Never);
            _apportionmentServiceMock.Verify(c => c.GetApportionmentsByContractLine(It.IsAny<int>()), Times.Never);
        });
    }

    #endregion

    #region Erros e historico

    /// <summary>
    /// An adjustment with no option flagged fails validation. Nothing is added to the adjustments
    /// list, and one historic entry is kept in memory and also sent once to the historic service.
    /// </summary>
    [Test]
    public void
        AddContractAdditiveMultipleAdjustment_NaoDeveIncluirOAditivoEDeveRegistrarOHistorico_QuandoNenhumaOpcaoForMarcada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            new ContractAdditiveMultipleAdjustment(), _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractAdditiveMultipleAdjustmentHistoricList, Has.Count.EqualTo(1));
            Assert.That(sut.ContractAdditiveMultipleAdjustmentsList, Is.Empty);
            _contractAdditiveMultipleAdjustmentHistoricServiceMock.Verify(
                c => c.AddContractAdditiveMultipleAdjustmentHistoric(
                    It.IsAny<ContractAdditiveMultipleAdjustmentHistoric>()), Times.Once);
        });
    }

    /// <summary>
    /// The historic entry carries the contract id passed to the method and a DateInclusao equal to
    /// DateTime.Today. It is compared with the real current date, not the mocked server date.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveRegistrarOHistoricoComOContratoEADataDoDia_QuandoHouverErroDeValidacao()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            new ContractAdditiveMultipleAdjustment(), _helper.CriaDataConclusao());

        // assert
        ContractAdditiveMultipleAdjustmentHistoric historico = sut.ContractAdditiveMultipleAdjustmentHistoricList.First();
        Assert.Multiple(() =>
        {
            Assert.That(historico.ContractId, Is.EqualTo(AdditiveTestHelper.CONTRACT_ID));
            Assert.That(historico.DateInclusao, Is.EqualTo(DateTime.Today));
            // Verifies the same historic instance that sits in the in-memory list, so the entry
            // stored and the entry sent are one object.
            _contractAdditiveMultipleAdjustmentHistoricServiceMock.Verify(
                c => c.AddContractAdditiveMultipleAdjustmentHistoric(historico), Times.Once);
        });
    }

    /// <summary>
    /// When several validations fail, each error message is followed by a colon in the historic
    /// ErrorMessage. Here a branch equal to the old one and an empty warehouse yield two errors.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveConcatenarOsErrosComDoisPontos_QuandoHouverMaisDeUmErro()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        // OldCompanyId and NewCompanyId are both 1, which triggers
        // SelectADifferentBranchException. NewWhsCode is empty, which triggers the SelectADeposit
        // message.
        var ajuste = new ContractAdditiveMultipleAdjustment
        {
            ChkCompanyId = true, 
            OldCompanyId = 1, 
            NewCompanyId = 1, 
            ChkWhsCode = true, 
            NewWhsCode = ""
        };
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, ajuste, _helper.CriaDataConclusao());

        // assert
        string mensagem = sut.ContractAdditiveMultipleAdjustmentHistoricList.First().ErrorMessage;
        Assert.Multiple(() =>
        {
            // Expected texts are taken from fresh exception instances, so the assertion follows
            // any change to those messages. Only Contain is checked, so order and extra text are
            // free.
            Assert.That(mensagem, Does.Contain(new SelectADifferentBranchException().Message + ":"));
            Assert.That(mensagem, Does.Contain(new SelectADeposit().Message + ":"));
        });
    }

    /// <summary>
    /// For a customer contract, flagging payment terms with NewPaymentTerms 0 is a validation
    /// error. The adjustment goes to history instead of the adjustments list.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveRegistrarOHistorico_QuandoOContratoForDeClienteEACondicaoDePagamentoForZerada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido(ContractTypeEnum.Customer));
        var ajuste = new ContractAdditiveMultipleAdjustment {ChkPaymentTerms = true, NewPaymentTerms = 0};
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, ajuste, _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractAdditiveMultipleAdjustmentHistoricList, Has.Count.EqualTo(1));
            Assert.That(sut.ContractAdditiveMultipleAdjustmentsList, Is.Empty);
        });
    }

    /// <summary>
    /// The same zero payment terms on a supplier contract are accepted. The zero check applies only
    /// to customer contracts.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_NaoDeveRegistrarOHistorico_QuandoOContratoForDeFornecedorEACondicaoDePagamentoForZerada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        var ajuste = new ContractAdditiveMultipleAdjustment {ChkPaymentTerms = true, NewPaymentTerms = 0};
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, ajuste, _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractAdditiveMultipleAdjustmentHistoricList, Is.Empty);
            Assert.That(sut.ContractAdditiveMultipleAdjustmentsList, Has.Count.EqualTo(1));
        });
    }

    #endregion

    #region Pendencias

    /// <summary>
    /// A down payment reported as pending or approved for CONTRACT_ID blocks the adjustment, and
    /// the attempt is recorded in history.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveRegistrarOHistorico_QuandoExistirAdiantamentoPendenteOuAprovado()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        // The setup matches only CONTRACT_ID, the same id passed to the add call, so the service
        // has to check the contract it is adjusting.
        _contractDownPaymentServiceMock.Setup(c => c.ExistAnyPendingOrApproved(AdditiveTestHelper.CONTRACT_ID))
            .Returns(true);
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            _helper.CriaAjusteMultiploValido(), _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractAdditiveMultipleAdjustmentHistoricList, Has.Count.EqualTo(1));
            Assert.That(sut.ContractAdditiveMultipleAdjustmentsList, Is.Empty);
        });
    }

    /// <summary>
    /// An additive still pending on the contract blocks this adjustment and leads to a historic
    /// entry.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveRegistrarOHistorico_QuandoExistirAditivoPendente()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        _contractAdditiveServiceMock.Setup(c => c.ExistAdditivePending(AdditiveTestHelper.CONTRACT_ID))
            .Returns(true);
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            _helper.CriaAjusteMultiploValido(), _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractAdditiveMultipleAdjustmentHistoricList, Has.Count.EqualTo(1));
            Assert.That(sut.ContractAdditiveMultipleAdjustmentsList, Is.Empty);
        });
    }

    /// <summary>
    /// A measurement pending approval, under correction or approved blocks the adjustment.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveRegistrarOHistorico_QuandoExistirMedicaoPendenteEmCorrecaoOuAprovada()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        _measurementServiceMock.Setup(c => c.CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(AdditiveTestHelper.CONTRACT_ID))
            .Returns(true);
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            _helper.CriaAjusteMultiploValido(), _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractAdditiveMultipleAdjustmentHistoricList, Has.Count.EqualTo(1));
            Assert.That(sut.ContractAdditiveMultipleAdjustmentsList, Is.Empty);
        });
    }

    /// <summary>
    /// A measurement released for billing, as answered by HasMsrBillingAllowedWithAllowBillingByC1,
    /// also blocks the adjustment.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveRegistrarOHistorico_QuandoExistirMedicaoLiberadaParaFaturamento()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        _measurementServiceMock.Setup(c => c.HasMsrBillingAllowedWithAllowBillingByC1(AdditiveTestHelper.CONTRACT_ID)).Returns(true);
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            _helper.CriaAjusteMultiploValido(), _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractAdditiveMultipleAdjustmentHistoricList, Has.Count.EqualTo(1));
            Assert.That(sut.ContractAdditiveMultipleAdjustmentsList, Is.Empty);
        });
    }

    /// <summary>
    /// A disagreement pending approval on the contract blocks the adjustment and is recorded in
    /// history.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveRegistrarOHistorico_QuandoExistirDistratoPendenteDeAprovacao()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        _disagreementContractServiceMock.Setup(c => c.ExistDisagreementPendingOfAprovation(AdditiveTestHelper.CONTRACT_ID))
            .Returns(true);
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            _helper.CriaAjusteMultiploValido(), _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractAdditiveMultipleAdjustmentHistoricList, Has.Count.EqualTo(1));
            Assert.That(sut.ContractAdditiveMultipleAdjustmentsList, Is.Empty);
        });
    }

    #endregion

    #region Validacoes do deposito

    /// <summary>
    /// When ExistAnyDeposit answers false for any code, a branch change with warehouse "02" is
    /// rejected and goes to history.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveRegistrarOHistorico_QuandoODepositoInformadoNaoExistirNosParametros()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        _stockPatrimonyServiceMock.Setup(c => c.ExistAnyDeposit(It.IsAny<string>())).Returns(false);
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            _helper.CriaAjusteMultiploDeTrocaDeFilial(2, "02"), _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractAdditiveMultipleAdjustmentHistoricList, Has.Count.EqualTo(1));
            Assert.That(sut.ContractAdditiveMultipleAdjustmentsList, Is.Empty);
        });
    }

    /// <summary>
    /// The valid adjustment from the helper does not flag the warehouse, and then the deposit
    /// lookup must not run at all.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_NaoDeveValidarODeposito_QuandoODepositoNaoForMarcado()
    {
        // arrange
        ConfiguraContrato(_helper.CriaContratoValido());
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            _helper.CriaAjusteMultiploValido(), _helper.CriaDataConclusao());

        // assert
        _stockPatrimonyServiceMock.Verify(c => c.ExistAnyDeposit(It.IsAny<string>()), Times.Never);
    }

    #endregion

    #region Erros na consulta do contrato

    /// <summary>
    /// An exception thrown by the contract lookup is caught. Its Message becomes the historic
    /// ErrorMessage, and the entry still carries the contract id and today's date.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveRegistrarOHistoricoComAMensagemDaExcecao_QuandoAConsultaDoContratoFalhar()
    {
        // arrange
        _contractServiceMock.Setup(c => c.Get(It.IsAny<int>())).Throws(new Exception("falha ao consultar o contrato"));
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, _helper.CriaAjusteMultiploValido(), 
            _helper.CriaDataConclusao());

        // assert
        ContractAdditiveMultipleAdjustmentHistoric historico = sut.ContractAdditiveMultipleAdjustmentHistoricList.Single();
        Assert.Multiple(() =>
        {
            Assert.That(historico.ErrorMessage, Is.EqualTo("falha ao consultar o contrato"));
            Assert.That(historico.ContractId, Is.EqualTo(AdditiveTestHelper.CONTRACT_ID));
            Assert.That(historico.DateInclusao, Is.EqualTo(DateTime.Today));
            _contractAdditiveMultipleAdjustmentHistoricServiceMock.Verify(
                c => c.AddContractAdditiveMultipleAdjustmentHistoric(historico), Times.Once);
        });
    }

    /// <summary>
    /// A null contract from the lookup is handled as a failure: one historic entry and no
    /// adjustment, rather than an exception escaping the method.
    /// </summary>
    [Test]
    public void AddContractAdditiveMultipleAdjustment_DeveRegistrarOHistorico_QuandoOContratoNaoForEncontrado()
    {
        // arrange
        _contractServiceMock.Setup(c => c.Get(It.IsAny<int>())).Returns((Contract) null!);
        var sut = CriaSut();

        // act
        sut.AddContractAdditiveMultipleAdjustment(AdditiveTestHelper.CONTRACT_ID, 
            _helper.CriaAjusteMultiploValido(), _helper.CriaDataConclusao());

        // assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.ContractAdditiveMultipleAdjustmentHistoricList, Has.Count.EqualTo(1));
            Assert.That(sut.ContractAdditiveMultipleAdjustmentsList, Is.Empty);
        });
    }

    #endregion

    #region Auxiliares

    /// <summary>
    /// Sets Id to 55 on the given additive before keeping it in _aditivoIncluido for the
    /// assertions.
    /// </summary>
    private void GuardaAditivoIncluido(ContractAdditive aditivo)
    {
        aditivo.Id = 55;
        _aditivoIncluido = aditivo;
    }

    /// <summary>
    /// Keeps the given contract in _contratoAtualizado so the assertions can read its updated
    /// fields.
    /// </summary>
    private void GuardaContratoAtualizado(Contract contrato) => _contratoAtualizado = contrato;

    #endregion
}
