/*
 * Checks that the settings-related exception types keep a caller-supplied message, keep an inner
 * exception by reference, and build their parameterless or company-name default messages. The
 * parameterized tests pass a type name as a string, and two private factories map that string to a
 * constructor call. So each name listed in a TestCase must also have a matching arm in the factory
 * that test uses. A name with no arm falls to that factory's default arm and quietly tests that
 * default type instead.
 */
using System;
using ContractOne.Domain.Settings.CompanySources.Exceptions;
using ContractOne.Domain.Settings.DocumentNumberSeries.Exceptions;
using ContractOne.Domain.Settings.Exceptions;
using ContractOne.Domain.Settings.TaxModelUsers.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Settings;

[TestFixture]
public class SettingsExceptionsTests
{
    /// <summary>
    /// Only types with a single-string constructor are listed here, and CriarExcecaoComMensagem
    /// decides which constructor each name reaches.
    /// </summary>
    [TestCase("ExportPathRequiredException")]
    [TestCase("InvalidExportDirectoryException")]
    [TestCase("ServiceLayerRequiredException")]
    [TestCase("CompanySourceNotFoundException")]
    [TestCase("OrderDocumentNumberSerieNotFoundException")]
    [TestCase("OrderDocumentNumberSerieSeriesNotFoundException")]
    public void Excecao_DevePreservarMensagemPersonalizada_QuandoConstruidaComMensagem(string tipoExcecao)
    {
        Exception result = CriarExcecaoComMensagem(tipoExcecao, "mensagem personalizada");

        Assert.That(result.Message, Is.EqualTo("mensagem personalizada"));
    }

    [Test]
    public void ServiceLayerRequiredException_DeveCriarMensagemPadrao_QuandoConstruidaSemParametros()
    {
        // Throwing inside the delegate lets Assert.Throws check the exact type and hand back the
        // instance for the message check; Assert.Throws fails on a derived type.
        TestDelegate action = () => throw new ServiceLayerRequiredException();

        ServiceLayerRequiredException result = Assert.Throws<ServiceLayerRequiredException>(action);
        // Does.Contain is a case-sensitive substring match, so the default message must include
        // this lowercase phrase.
        Assert.That(result.Message, Does.Contain("service layer"));
    }

    [Test]
    public void OrderDocumentNumberSerieNotConfiguredException_DeveCriarMensagemComEmpresa_QuandoConstruidaComNomeDaEmpresa()
    {
        var result = new OrderDocumentNumberSerieNotConfiguredException("Empresa de Teste");

        Assert.That(result.Message, Does.Contain("Empresa de Teste"));
    }

    /// <summary>
    /// UsageNotDefineInTaxModelUserException has no arm of its own in CriarExcecao and is reached
    /// through the default arm.
    /// </summary>
    [TestCase("CompanySourceBusinessPlaceidNotDefinedException")]
    [TestCase("OrderDocumentNumberSerieNotFoundException")]
    [TestCase("OrderDocumentNumberSerieNotConfiguredException")]
    [TestCase("OrderDocumentNumberSerieSeriesNotFoundException")]
    [TestCase("UsageNotDefineInTaxModelUserException")]
    [TestCase("ExportPathRequiredException")]
    [TestCase("InvalidExportDirectoryException")]
    [TestCase("ServiceLayerRequiredException")]
    public void Excecao_DevePreservarMensagemEExcecaoInterna_QuandoConstruidaComAmbas(string tipoExcecao)
    {
        var innerException = new Exception("origem");

        Exception result = CriarExcecao(tipoExcecao, innerException);

        Assert.That(result.Message, Is.EqualTo("mensagem"));
        // Is.SameAs checks reference identity, so a wrapped or replaced inner exception fails the
        // test.
        Assert.That(result.InnerException, Is.SameAs(innerException));
    }

    private static Exception CriarExcecao(string tipoExcecao, Exception innerException) => tipoExcecao switch
    {
        "CompanySourceBusinessPlaceidNotDefinedException" => new CompanySourceBusinessPlaceidNotDefinedException("mensagem", innerException),
        "OrderDocumentNumberSerieNotFoundException" => new OrderDocumentNumberSerieNotFoundException("mensagem", innerException),
        "OrderDocumentNumberSerieNotConfiguredException" => new OrderDocumentNumberSerieNotConfiguredException("mensagem", innerException),
        "OrderDocumentNumberSerieSeriesNotFoundException" => new OrderDocumentNumberSerieSeriesNotFoundException("mensagem", innerException),
        "ExportPathRequiredException" => new ExportPathRequiredException("mensagem", innerException),
        "InvalidExportDirectoryException" => new InvalidExportDirectoryException("mensagem", innerException),
        "ServiceLayerRequiredException" => new ServiceLayerRequiredException("mensagem", innerException),
        _ => new UsageNotDefineInTaxModelUserException("mensagem", innerException)
    };

    /// <summary>
    /// The default arm serves the OrderDocumentNumberSerieSeriesNotFoundException case, and any
    /// unmatched name also lands there.
    /// </summary>
    private static Exception CriarExcecaoComMensagem(string tipoExcecao, string mensagem) => tipoExcecao switch
    {
        "ExportPathRequiredException" => new ExportPathRequiredException(mensagem),
        "InvalidExportDirectoryException" => new InvalidExportDirectoryException(mensagem),
        "ServiceLayerRequiredException" => new ServiceLayerRequiredException(mensagem),
        "CompanySourceNotFoundException" => new CompanySourceNotFoundException(mensagem),
        "OrderDocumentNumberSerieNotFoundException" => new OrderDocumentNumberSerieNotFoundException(mensagem),
        _ => new OrderDocumentNumberSerieSeriesNotFoundException(mensagem)
    };
}
