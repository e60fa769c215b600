/*
 * NUnit tests for the three constructors of ContractLineNotFoundException. Each test builds the
 * exception directly and reads only its public Message and InnerException, so the tests share no
 * state and can run in any order.
 */
using System;
using ContractOne.Domain.Contracts.ContractLines.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.Exceptions;

[TestFixture]
public class ContractLineNotFoundExceptionTests
{
    [Test]
    public void Constructor_DeveFormatarMensagemComNumeroDaLinha_QuandoNumeroForInformado()
    {
        var sut = new ContractLineNotFoundException(77);

        // Does.Contain is a substring check, so only the text 77 must appear and the wording
        // around it can change without breaking this test.
        Assert.That(sut.Message, Does.Contain("77"));
    }

    [Test]
    public void Constructor_DeveDefinirMensagemInformada_QuandoMensagemForInformada()
    {
        const string mensagem = "Mensagem customizada";

        var sut = new ContractLineNotFoundException(mensagem);

        Assert.That(sut.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void Constructor_DeveDefinirMensagemEExcecaoInterna_QuandoAmbosForemInformados()
    {
        const string mensagem = "Mensagem customizada";
        var excecaoInterna = new InvalidOperationException("Erro interno");

        var sut = new ContractLineNotFoundException(mensagem, excecaoInterna);

        Assert.Multiple(() =>
        {
            Assert.That(sut.Message, Is.EqualTo(mensagem));
            // Is.SameAs checks reference identity, so the constructor must keep the exact instance
            // it was given; an equal copy would fail.
            Assert.That(sut.InnerException, Is.SameAs(excecaoInterna));
        });
    }
}
