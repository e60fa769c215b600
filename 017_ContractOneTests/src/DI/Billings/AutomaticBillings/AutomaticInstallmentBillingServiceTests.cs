/*
 * Tests AutomaticInstallmentBillingService against mocks of the installment query, release service
 * and simple billing service, checking both its summary counters (Found, Skipped, Released,
 * Billed, Failed) and the messages it logs. SetUp builds one default path: automatic billing
 * enabled with a three-day offset, a fixed server date, no installments due, a release call that
 * returns an empty response and a billing call that reports one success. Each test overrides only
 * the setup it needs, through DadoParcelas or a new Setup, because Moq uses the most recent
 * matching setup. Log output is captured by a MemoryAppender attached to the log4net repository of
 * the service's assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings.AutomaticBillings;
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exceptions;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.DI.Billings.AutomaticBillings;

[TestFixture]
public partial class AutomaticInstallmentBillingServiceTests
{
    private const int ParcelaId = 11;
    private const int SegundaParcelaId = 12;
    private const int ContratoId = 7;
    private const int DiasAntesDoVencimento = 3;
    /// <summary>
    /// Every error response and thrown exception in these tests carries this text, so the log tests
    /// can search for it.
    /// </summary>
    private const string MensagemDeErro = "Erro simulado";

    private Mock<IAutomaticInstallmentBillingQuery> _query;
    private Mock<IReleaseInstallmentService> _release;
    private Mock<IBillingInstallmentSimpleService> _billing;
    private MemoryAppender _appender;
    private AutomaticInstallmentBillingService _service;

    /// <summary>
    /// The service logs through the log4net repository of its own assembly, so resetting that
    /// repository after each test stops appenders and captured events leaking into the next test.
    /// </summary>
    /// <summary>
    /// Each test starts from an enabled run with the default offset on a fixed server date, where
    /// release and billing succeed and no installment is due; the service's log goes to a memory
    /// appender.
    /// </summary>
    [SetUp]
    public void SetUp()
    {
        _query = new Mock<IAutomaticInstallmentBillingQuery>();
        _release = new Mock<IReleaseInstallmentService>();
        _billing = new Mock<IBillingInstallmentSimpleService>();

        _query.Setup(q => q.GetParameters()).Returns(new AutomaticBillingParameters(true, DiasAntesDoVencimento));
        _query.Setup(q => q.GetServerDate()).Returns(DataServidor);
        _query.Setup(q => q.GetInstallmentsDueOn(It.IsAny<DateTime>())).Returns(new List<AutomaticInstallmentToRelease>());
        // The factory overload builds a new response on each call, so anything one call adds to it
        // cannot carry over into the next call.
        _release.Setup(r => r.AllowBilling(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToAllowDto>>(), It.IsAny<bool>()))
            .ReturnsAsync(() => new ContractOneResultResponse());
        _billing.Setup(b => b.GenerateBillingAccounts(It.IsAny<int>(), It.IsAny<int>(), It.IsAny<int?>(), It.IsAny<bool>(), It.IsAny<List<int>>()))
            .ReturnsAsync(() =>
            {
                var response = new ContractOneResultResponse();
                response.result.AddSuccess(ParcelaId);
                return response;
            });

        _appender = new MemoryAppender();
        // The appender is attached to the repository of the service's assembly, which is the one
        // its loggers write to.
        log4net.Config.BasicConfigurator.Configure(
            log4net.LogManager.GetRepository(typeof(AutomaticInstallmentBillingService).Assembly), _appender);

        // Setups added later inside a test still take effect, because Moq resolves setups when a
        // call is made, not when the mock object is handed over.
        _service = new AutomaticInstallmentBillingService(_query.Object, _release.Object, _billing.Object);
    }

    [TearDown]
    public void TearDown()
    {
        log4net.LogManager.GetRepository(typeof(AutomaticInstallmentBillingService).Assembly)
            .ResetConfiguration();
    }

    [Test]
    public async Task Execute_NaoDeveProcessarNada_QuandoParametroDesabilitado()
    {
        _query.Setup(q => q.GetParameters()).Returns(new AutomaticBillingParameters(false, DiasAntesDoVencimento));

        var summary = await _service.Execute();

        Assert.That(summary.Found, Is.Zero);
        Assert.That(summary.Skipped, Is.Zero);
        Assert.That(summary.Released, Is.Zero);
        Assert.That(summary.Billed, Is.Zero);
        Assert.That(summary.Failed, Is.Zero);
        // When the parameter is disabled, the run stops before it queries any installment, so
        // every counter stays zero.
        _query.Verify(q => q.GetInstallmentsDueOn(It.IsAny<DateTime>()), Times.Never);
    }

    [TestCase(0)]
    [TestCase(DiasAntesDoVencimento)]
    public async Task Execute_DeveConsultarParcelasNaDataDoServidorMaisDiasDoParametro(int dias)
    {
        // With the server time at 14:30, the exact DateTime match below only passes if the service
        // drops the time of day before adding the offset, for example server date at midnight plus
        // 3 days for the second case.
        _query.Setup(q => q.GetParameters()).Returns(new AutomaticBillingParameters(true, dias));

        await _service.Execute();

        _query.Verify(q => q.GetInstallmentsDueOn(DataServidor.Date.AddDays(dias)), Times.Once);
    }

    [Test]
    public async Task Execute_DeveLiberarEFaturarParcelaElegivel()
    {
        DadoParcelas(CriarParcela(ParcelaId, ReleaseInstallmentTypeEnum.Simples));

        var summary = await _service.Execute();

        Assert.That(summary.Found, Is.EqualTo(1));
        Assert.That(summary.Released, Is.EqualTo(1));
        Assert.That(summary.Billed, Is.EqualTo(1));
        Assert.That(summary.Failed, Is.Zero);
        // The single document sent for release must carry the installment id, its contract, the
        // Installment address type and the installment's own release type.
        _release.Verify(r => r.AllowBilling(
            It.IsAny<Action<int>>(),
            It.Is<IEnumerable<DocumentToAllowDto>>(docs =>
                docs.Single().Id == ParcelaId &&
                docs.Single().ContractDoc == ContratoId &&
                docs.Single().AddressType == AddressTypeEnum.Installment &&
                docs.Single().ReleaseInstallmentType == ReleaseInstallmentTypeEnum.Simples),
            It.IsAny<bool>()), Times.Once);
        // Billing is called once with the contract id, the installment id, null and true; the id
        // list is not checked.
        _billing.Verify(b => b.GenerateBillingAccounts(ContratoId, ParcelaId, null, true, It.IsAny<List<int>>()), Times.Once);
    }

    [Test]
    public async Task Execute_DeveTratarLiberacaoNaoDefinidaComoSimples()
    {
        // The NotDefinied release type must follow the same path as Simples: released and billed.
        DadoParcelas(CriarParcela(ParcelaId, ReleaseInstallmentTypeEnum.NotDefinied));

        var summary = await _service.Execute();

        Assert.That(summary.Released, Is.EqualTo(1));
        Assert.That(summary.Billed, Is.EqualTo(1));
    }

    /// <summary>
    /// Releases that are not simple (none, grouped) are counted as skipped and never reach the release call.
    /// </summary>
    [TestCase(ReleaseInstallmentTypeEnum.None)]
    [TestCase(ReleaseInstallmentTypeEnum.Grouped)]
    public async Task Execute_NaoDeveLiberarParcela_QuandoLiberacaoNaoESimples(ReleaseInstallmentTypeEnum tipo)
    {
        DadoParcelas(CriarParcela(ParcelaId, tipo));

        var summary = await _service.Execute();

        Assert.That(summary.Skipped, Is.EqualTo(1));
        Assert.That(summary.Released, Is.Zero);
        _release.Verify(r => r.AllowBilling(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToAllowDto>>(), It.IsAny<bool>()), Times.Never);
    }

    [Test]
    public async Task Execute_NaoDeveFaturar_QuandoLiberacaoFalha()
    {
        DadoParcelas(CriarParcela(ParcelaId, ReleaseInstallmentTypeEnum.Simples));
        // A release response that carries an error counts the installment as failed and stops it
        // before billing.
        _release.Setup(r => r.AllowBilling(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToAllowDto>>(), It.IsAny<bool>()))
            .ReturnsAsync(CriarRespostaComErro());

        var summary = await _service.Execute();

        Assert.That(summary.Failed, Is.EqualTo(1));
        Assert.That(summary.Released, Is.Zero);
        Assert.That(summary.Billed, Is.Zero);
        _billing.Verify(b => b.GenerateBillingAccounts(It.IsAny<int>(), It.IsAny<int>(), It.IsAny<int?>(), It.IsAny<bool>(), It.IsAny<List<int>>()), Times.Never);
    }

    [Test]
    public async Task Execute_DeveRegistrarMotivo_QuandoFaturamentoFalha()
    {
        DadoParcelas(CriarParcela(ParcelaId, ReleaseInstallmentTypeEnum.Simples));
        _billing.Setup(b => b.GenerateBillingAccounts(It.IsAny<int>(), It.IsAny<int>(), It.IsAny<int?>(), It.IsAny<bool>(), It.IsAny<List<int>>()))
            .ReturnsAsync(CriarRespostaComErro());

        var summary = await _service.Execute();

        // The expected reason goes through the same i18n call, so the test compares against the
        // localized text and not the raw key.
        var motivo = LanguageExtension.i18n("Motivo: falha no faturamento.");

        Assert.That(summary.Failed, Is.EqualTo(1));
        Assert.That(summary.Billed, Is.Zero);
        // LogContemTexto matches substrings, so the reason and the error message only have to
        // appear somewhere within a logged line.
        Assert.That(LogContemTexto(motivo), Is.True);
        Assert.That(LogContemTexto(MensagemDeErro), Is.True);
    }

    [Test]
    public async Task Execute_NaoDeveFaturar_QuandoNaoHaPedidoPendente()
    {
        DadoParcelas(CriarParcela(ParcelaId, ReleaseInstallmentTypeEnum.Simples));
        // A response with neither a success nor an error entry counts as a failure with its own
        // reason, not as billed.
        _billing.Setup(b => b.GenerateBillingAccounts(It.IsAny<int>(), It.IsAny<int>(), It.IsAny<int?>(), It.IsAny<bool>(), It.IsAny<List<int>>()))
            .ReturnsAsync(new ContractOneResultResponse());

        var summary = await _service.Execute();

        var motivo = LanguageExtension.i18n("Motivo: nenhum pedido pendente para faturar.");

        Assert.That(summary.Failed, Is.EqualTo(1));
        Assert.That(summary.Billed, Is.Zero);
        Assert.That(LogContemTexto(motivo), Is.True);
    }

    [Test]
    public async Task Execute_DeveContinuarNasDemaisParcelas_QuandoUmaFalhaComExcecao()
    {
        DadoParcelas(
            CriarParcela(ParcelaId, ReleaseInstallmentTypeEnum.Simples),
            CriarParcela(SegundaParcelaId, ReleaseInstallmentTypeEnum.Simples));
        // The first call throws and the second succeeds. The exception is caught per installment,
        // so the second one is still released and billed by the default billing setup, giving
        // Found 2, Failed 1, Released 1, Billed 1.
        _release.SetupSequence(r => r.AllowBilling(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToAllowDto>>(), It.IsAny<bool>()))
            .ThrowsAsync(new InvalidOperationException(MensagemDeErro))
            .ReturnsAsync(new ContractOneResultResponse());

        var summary = await _service.Execute();

        Assert.That(summary.Found, Is.EqualTo(2));
        Assert.That(summary.Failed, Is.EqualTo(1));
        Assert.That(summary.Released, Is.EqualTo(1));
        Assert.That(summary.Billed, Is.EqualTo(1));
    }

    [Test]
    public async Task Execute_DeveRegistrarNumeroDaParcelaLiberadaEPedidoFaturado()
    {
        DadoParcelas(CriarParcela(ParcelaId, ReleaseInstallmentTypeEnum.Simples));

        await _service.Execute();

        // These expected messages must equal whole logged messages, unlike the substring checks in
        // the other log tests.
        var liberada = LanguageExtension.i18n("Parcela Nº [{0}] do contrato [{1}] liberada.", ParcelaId, ContratoId);
        var faturado = LanguageExtension.i18n("Pedido da parcela Nº [{0}] do contrato [{1}] faturado normalmente.", ParcelaId, ContratoId);

        Assert.That(MensagensDoLog(), Has.Some.EqualTo(liberada));
        Assert.That(MensagensDoLog(), Has.Some.EqualTo(faturado));
    }

    /// <summary>
    /// Replaces the due list for any date, so these tests do not depend on the date the service
    /// computes.
    /// </summary>
    private void DadoParcelas(params AutomaticInstallmentToRelease[] parcelas) =>
        _query.Setup(q => q.GetInstallmentsDueOn(It.IsAny<DateTime>()))
            .Returns(parcelas.ToList());

    /// <summary>
    /// The due date matches the date the default offset would query. Sequence and CardCode are
    /// fixed values that no test asserts.
    /// </summary>
    private static AutomaticInstallmentToRelease CriarParcela(int id, ReleaseInstallmentTypeEnum tipo) => new()
    {
        InstallmentId = id,
        Sequence = 1,
        ContractId = ContratoId,
        CardCode = "C0001",
        DueDate = DataServidor.Date.AddDays(DiasAntesDoVencimento),
        ReleaseInstallmentType = tipo
    };

    private static ContractOneResultResponse CriarRespostaComErro()
    {
        var response = new ContractOneResultResponse();
        // Builds a single error entry whose type is the string name of MessageType.Error and whose
        // text is MensagemDeErro.
        response.result.Add(new ResultResponse(MessageType.Error.ToString(), "Erro", MensagemDeErro, string.Empty, string.Empty));
        return response;
    }

    /// <summary>
    /// The time of day is non-zero so the date-offset test can tell whether the service truncates
    /// to the date.
    /// </summary>
    private static readonly DateTime DataServidor = new(2026, 10, 21, 14, 30, 0);

    /// <summary>
    /// RenderedMessage holds the formatted text, so format arguments are already filled in when the
    /// strings are compared.
    /// </summary>
    private List<string> MensagensDoLog() => _appender.GetEvents().Select(e => e.RenderedMessage).ToList();

    private bool LogContemTexto(string texto) => MensagensDoLog().Any(m => m.Contains(texto));
}
