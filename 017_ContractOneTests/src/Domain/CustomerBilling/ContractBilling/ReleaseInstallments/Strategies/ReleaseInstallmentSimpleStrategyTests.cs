/*
 * Checks, with NUnit and a Moq mock of the simple release service, that the simple strategy
 * accepts documents of simple type and undefined-type documents that do not come from a grouping,
 * and rejects grouped, partial and grouping-sourced undefined documents. It also checks that
 * AllowBilling passes its arguments on to that service once and returns the service's response.
 * Setup recreates the mock and helper before every test, so setups and recorded calls never carry
 * over.
 */
using Moq;
using NUnit.Framework;
using ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Helpers;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies;
using ContractOne.Domain.Exceptions;
using ContractOne.Domain.Billings.BillingCalculations;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Strategies;

[TestFixture]
public class ReleaseInstallmentSimpleStrategyTests
{
    private Mock<IReleaseInstallmentSimpleService> _serviceMock;
    private DocumentToAllowDtoHelper _helper;
    /// <summary>
    /// Wraps the current mock's Object, so it gives a strategy bound to the mock Setup created for
    /// this test.
    /// </summary>
    private ReleaseInstallmentSimpleStrategy CriaSut() => new(_serviceMock.Object);

    [SetUp]
    public void Setup()
    {
        _serviceMock = new Mock<IReleaseInstallmentSimpleService>();
        _helper = new DocumentToAllowDtoHelper();
    }

    [Test]
    public void CanHandle_DeveRetornarVerdadeiro_QuandoTipoForSimples()
    {
        var documento = _helper.CriaDocumentoParaLiberarSimples("C001");
        var sut = CriaSut();

        var resultado = sut.CanHandle(documento, sourceGroup: false);

        Assert.That(resultado, Is.True);
    }

    [Test]
    public void CanHandle_DeveRetornarVerdadeiro_QuandoTipoForNaoDefinidoESemOrigemAgrupamento()
    {
        // An undefined type is accepted only together with sourceGroup false; the next test flips
        // just that flag.
        var documento = _helper.CriaDocumentoParaLiberarNaoDefinido();
        var sut = CriaSut();

        var resultado = sut.CanHandle(documento, sourceGroup: false);

        Assert.That(resultado, Is.True);
    }

    [Test]
    public void CanHandle_DeveRetornarFalso_QuandoTipoForNaoDefinidoEOrigemForAgrupamento()
    {
        var documento = _helper.CriaDocumentoParaLiberarNaoDefinido();
        var sut = CriaSut();

        // Same undefined document as the previous test, so the flag alone turns the result from
        // true to false.
        var resultado = sut.CanHandle(documento, sourceGroup: true);

        Assert.That(resultado, Is.False);
    }

    [Test]
    public void CanHandle_DeveRetornarFalso_QuandoTipoForAgrupado()
    {
        // A grouped type is rejected even with sourceGroup false, so the flag only changes the
        // outcome for undefined documents.
        var documento = _helper.CriaDocumentoParaLiberarAgrupado("C001");
        var sut = CriaSut();

        var resultado = sut.CanHandle(documento, sourceGroup: false);

        Assert.That(resultado, Is.False);
    }

    [Test]
    public void CanHandle_DeveRetornarFalso_QuandoTipoForParcial()
    {
        var documento = _helper.CriaDocumentoParaLiberarParcial();
        var sut = CriaSut();

        var resultado = sut.CanHandle(documento, sourceGroup: false);

        Assert.That(resultado, Is.False);
    }

    [Test]
    public async Task AllowBilling_DeveDelegarParaServicoSimples_QuandoEntradaForValida()
    {
        var documento = _helper.CriaDocumentoParaLiberarSimples("C001");

        var documentos = new[]
        {
            documento
        };

        var billingCalcProcess = new BillingCalculationProcess();

        // Any arguments match here; the exact values the strategy passed are checked afterwards by
        // Verify.
        _serviceMock
            .Setup(s => s.AllowBilling(
                It.IsAny<Action<int>>(),
                It.IsAny<IEnumerable<DocumentToAllowDto>>(),
                It.IsAny<BillingCalculationProcess>()))
            .ReturnsAsync(new ContractOneResultResponse());

        var sut = CriaSut();

        await sut.AllowBilling(
            progressBarArgs: null,
            documents: documentos,
            billCalcProcess: billingCalcProcess);

        // Arrays compare by reference, so Verify requires this same documentos array and a null
        // callback; Times.Once fails if the service was called zero times or more than once.
        _serviceMock.Verify(
            s => s.AllowBilling(
                null,
                documentos,
                billingCalcProcess),
            Times.Once);
    }

    [Test]
    public async Task AllowBilling_DeveRetornarResultadoDoServico_QuandoEntradaForValida()
    {
        var resposta = new ContractOneResultResponse();
        // One success entry makes this response differ from an empty one, so the count of 1
        // checked below shows the service's response came back.
        resposta.result.AddSuccess(1);

        var documento = _helper.CriaDocumentoParaLiberarSimples("C001");

        var billingCalcProcess = new BillingCalculationProcess();

        _serviceMock
            .Setup(s => s.AllowBilling(
                It.IsAny<Action<int>>(),
                It.IsAny<IEnumerable<DocumentToAllowDto>>(),
                It.IsAny<BillingCalculationProcess>()))
            .ReturnsAsync(resposta);

        var sut = CriaSut();

        var resultado = await sut.AllowBilling(
            progressBarArgs: null,
            documents: [documento],
            billCalcProcess: billingCalcProcess);

        Assert.That(resultado.result, Has.Count.EqualTo(1));
    }
}
