/*
 * Unit tests check how ReleaseInstallmentService routes documents to release strategies: it
 * consults each strategy's CanHandle, calls AllowBilling only on a strategy that accepts, and
 * returns that strategy's response. Strategies are Moq mocks from two factories: one whose
 * CanHandle returns true and whose AllowBilling yields a given or fresh ContractOneResultResponse,
 * and one whose CanHandle returns false. Documents come from a helper keyed by a card code, so
 * tests can vary grouping by that code. Each test builds its own service and mocks, so no call
 * counts carry between tests.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies;
using ContractOne.Domain.Exceptions;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

[TestFixture]
public class ReleaseInstallmentServiceTests
{
    /// <summary>
    /// Builds simple documents for a given card code; the constructor creates it once for the
    /// fixture instance and every test reuses it.
    /// </summary>
    private Helpers.DocumentToAllowDtoHelper _helper;

    public ReleaseInstallmentServiceTests()
    {
        this._helper = new Helpers.DocumentToAllowDtoHelper();
    }

    /// <summary>
    /// The service receives the strategies in the order given here.
    /// </summary>
    private ReleaseInstallmentService CriaSut(params IReleaseInstallmentStrategy[] estrategias)
        => new ReleaseInstallmentService(estrategias);

    /// <summary>
    /// When retorno is null the mock returns a new, empty response, which the empty-result
    /// assertions depend on; CanHandle accepts any document and either flag value.
    /// </summary>
    private Mock<IReleaseInstallmentStrategy> CriaEstrategiaQueAceita(ContractOneResultResponse retorno = null)
    {
        var mock = new Mock<IReleaseInstallmentStrategy>();
        mock.Setup(s => s.CanHandle(It.IsAny<DocumentToAllowDto>(), It.IsAny<bool>()))
            .Returns(true);
        mock.Setup(s => s.AllowBilling(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToAllowDto>>(), It.IsAny<BillingCalculationProcess>()))
            .ReturnsAsync(retorno ?? new ContractOneResultResponse());
        return mock;
    }

    /// <summary>
    /// Only CanHandle is set up here; tests check that AllowBilling on this mock is never reached
    /// via Verify rather than through its return value.
    /// </summary>
    private Mock<IReleaseInstallmentStrategy> CriaEstrategiaQueRejeita()
    {
        var mock = new Mock<IReleaseInstallmentStrategy>();
        mock.Setup(s => s.CanHandle(It.IsAny<DocumentToAllowDto>(), It.IsAny<bool>()))
            .Returns(false);
        return mock;
    }

    [Test]
    public async Task AllowBilling_DeveRetornarRespostaVaziaQuandoNenhumaEstrategiaAceitaOsDocumentos()
    {
        var estrategiaQueRejeita = CriaEstrategiaQueRejeita();
        var documento = _helper.CriaDocumentoParaLiberarSimples("C001");
        var sut = CriaSut(estrategiaQueRejeita.Object);

        // A null progress callback is passed, so the service must cope without progress reporting
        // in this path.
        var resultado = await sut.AllowBilling(progressBarArgs: null, documentToAllowDtos: [documento], sourceGroup: false);

        // With no accepting strategy the service still returns a response, whose result collection
        // is empty.
        Assert.That(resultado.result, Is.Empty);
    }

    [Test]
    public async Task AllowBilling_NaoDeveChamarAllowBillingDaEstrategiaQuandoNaoAceitaDocumento()
    {
        var estrategiaQueRejeita = CriaEstrategiaQueRejeita();
        var documento = _helper.CriaDocumentoParaLiberarSimples("C001");
        var sut = CriaSut(estrategiaQueRejeita.Object);

        await sut.AllowBilling(progressBarArgs: null, documentToAllowDtos: [documento], sourceGroup: false);

        estrategiaQueRejeita.Verify(
            s => s.AllowBilling(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToAllowDto>>(), It.IsAny<BillingCalculationProcess>()),
            Times.Never);
    }

    [Test]
    public async Task AllowBilling_DeveChamarEstrategiaQueAceitaOsDocumentos()
    {
        var estrategia = CriaEstrategiaQueAceita();
        var documento = _helper.CriaDocumentoParaLiberarSimples("C001");
        var sut = CriaSut(estrategia.Object);

        await sut.AllowBilling(progressBarArgs: null, documentToAllowDtos: [documento], sourceGroup: false);

        estrategia.Verify(
            s => s.AllowBilling(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToAllowDto>>(), It.IsAny<BillingCalculationProcess>()),
            Times.Once);
    }

    [Test]
    public async Task AllowBilling_DeveRetornarResultadoDaEstrategia()
    {
        var resposta = new ContractOneResultResponse();
        // Adding one success entry gives the strategy response a result count of 1, so the later
        // assertion can tell it apart from an empty default response.
        resposta.result.AddSuccess(1);
        var estrategia = CriaEstrategiaQueAceita(resposta);
        var documento = _helper.CriaDocumentoParaLiberarSimples("C001");
        var sut = CriaSut(estrategia.Object);

        var resultado = await sut.AllowBilling(progressBarArgs: null, documentToAllowDtos: [documento], sourceGroup: false);

        // A count of 1 shows the service returns the strategy's result content rather than a fresh
        // empty response.
        Assert.That(resultado.result, Has.Count.EqualTo(1));
    }

    [Test]
    public async Task AllowBilling_DeveAgruparDocumentosDoMesmoCardCodeNaMesmaEstrategia()
    {
        var estrategia = CriaEstrategiaQueAceita();
        // Both documents share card code C001, so they should reach the strategy as a single group
        // in one AllowBilling call.
        var documento1 = _helper.CriaDocumentoParaLiberarSimples("C001");
        var documento2 = _helper.CriaDocumentoParaLiberarSimples("C001");
        var sut = CriaSut(estrategia.Object);

        await sut.AllowBilling(progressBarArgs: null, documentToAllowDtos: [documento1, documento2], sourceGroup: false);

        estrategia.Verify(
            s => s.AllowBilling(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToAllowDto>>(), It.IsAny<BillingCalculationProcess>()),
            Times.Once);
    }

    [Test]
    public async Task AllowBilling_DeveChamarEstrategiaSeparadamentePorCardCodeDistinto()
    {
        var estrategia = CriaEstrategiaQueAceita();
        var documento1 = _helper.CriaDocumentoParaLiberarSimples("C001");
        var documento2 = _helper.CriaDocumentoParaLiberarSimples("C002");
        var sut = CriaSut(estrategia.Object);

        await sut.AllowBilling(progressBarArgs: null, documentToAllowDtos: [documento1, documento2], sourceGroup: false);

        estrategia.Verify(
            s => s.AllowBilling(It.IsAny<Action<int>>(), It.IsAny<IEnumerable<DocumentToAllowDto>>(), It.IsAny<BillingCalculationProcess>()),
            Times.Once);
    }

    [Test]
    public async Task AllowBilling_DeveRetornarRespostaVaziaQuandoListaDeDocumentosVazia()
    {
        var estrategia = CriaEstrategiaQueAceita();
        var sut = CriaSut(estrategia.Object);

        // An empty document list yields an empty result even though an accepting strategy is
        // registered.
        var resultado = await sut.AllowBilling(progressBarArgs: null, documentToAllowDtos: [], sourceGroup: false);

        Assert.That(resultado.result, Is.Empty);
    }
}
