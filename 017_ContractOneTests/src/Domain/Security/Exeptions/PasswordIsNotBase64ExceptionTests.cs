/*
 * Pins the state of a PasswordIsNotBase64Exception built without arguments: its exact message, a
 * null inner exception, and that it is an Exception. It also checks that every instance carries
 * the same message and that the message survives being thrown and caught. CryptoHelperTests
 * asserts this same message word for word, so rewording it breaks both fixtures.
 */
using ContractOne.Domain.Security.Exeptions;
using System;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Security.Exeptions;

[TestFixture]
public class PasswordIsNotBase64ExceptionTests
{
    #region Construtor

    [Test]
    public void Construtor_DeveDefinirMensagemPadrao_QuandoInstanciadoSemParametros()
    {
        var sut = new PasswordIsNotBase64Exception();

        var result = sut.Message;

        Assert.That(result, Is.EqualTo("A senha não esta criptografada"), "result");
    }

    [Test]
    public void Construtor_DeveCriarExcecaoSemInnerException_QuandoInstanciadoSemParametros()
    {
        var sut = new PasswordIsNotBase64Exception();

        var result = sut.InnerException;

        Assert.That(result, Is.Null, "result");
    }

    [Test]
    public void Construtor_DeveCriarInstanciaDeException_QuandoInstanciadoSemParametros()
    {
        var sut = new PasswordIsNotBase64Exception();

        Assert.That(sut, Is.InstanceOf<Exception>(), "sut");
    }

    /// <summary>
    /// Matching messages across two instances show the text does not vary per instance.
    /// </summary>
    [Test]
    public void Construtor_DeveManterMesmaMensagem_QuandoInstanciadoMaisDeUmaVez()
    {
        var primeiraExcecao = new PasswordIsNotBase64Exception();
        var segundaExcecao = new PasswordIsNotBase64Exception();

        var result = segundaExcecao.Message;

        Assert.That(result, Is.EqualTo(primeiraExcecao.Message), "result");
    }

    [Test]
    public void Throw_DevePreservarMensagemPadrao_QuandoExcecaoForLancadaECapturada()
    {
        // Wrapping the throw in a TestDelegate lets Assert.Throws capture and return the instance.
        TestDelegate sut = () => throw new PasswordIsNotBase64Exception();

        var result = Assert.Throws<PasswordIsNotBase64Exception>(sut);

        Assert.That(result.Message, Is.EqualTo("A senha não esta criptografada"), "result.Message");
    }

    #endregion
}
