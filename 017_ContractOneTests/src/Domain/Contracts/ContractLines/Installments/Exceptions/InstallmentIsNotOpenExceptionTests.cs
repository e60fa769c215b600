/*
 * NUnit tests for InstallmentIsNotOpenException. They check that the id constructor writes the
 * installment id into Message, that a given message is used as is, and that a message with an
 * inner exception keeps both. Each test creates its own exception and asserts only on public
 * properties.
 */
using System;
using ContractOne.Domain.Contracts.ContractLines.Installments.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.Installments.Exceptions;

[TestFixture]
public class InstallmentIsNotOpenExceptionTests
{
    [Test]
    public void Constructor_DeveFormatarMensagemComIdDaParcela_QuandoIdForInformado()
    {
        // The id 44 is passed as a number; the test then looks for its text form in Message.
        var sut = new InstallmentIsNotOpenException(44);

        // Only a substring match is required, so any message that contains "44" passes.
        Assert.That(sut.Message, Does.Contain("44"));
    }

    [Test]
    public void Constructor_DeveDefinirMensagemInformada_QuandoMensagemForInformada()
    {
        const string mensagem = "Mensagem customizada";

        var sut = new InstallmentIsNotOpenException(mensagem);

        Assert.That(sut.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void Constructor_DeveDefinirMensagemEExcecaoInterna_QuandoAmbosForemInformados()
    {
        const string mensagem = "Mensagem customizada";
        var excecaoInterna = new InvalidOperationException("Erro interno");

        var sut = new InstallmentIsNotOpenException(mensagem, excecaoInterna);

        Assert.Multiple(() =>
        {
            // Unlike the id constructor, this form must not add any text of its own: Message must
            // equal the input exactly.
            Assert.That(sut.Message, Is.EqualTo(mensagem));
            Assert.That(sut.InnerException, Is.SameAs(excecaoInterna));
        });
    }
}
