/*
 * Covers the three constructors of DiscountExceedsBalanceException: the parameterless one with a
 * fixed default message, one that formats a description with a value and a balance, and one that
 * wraps an inner exception.
 */
using ContractOne.Domain.Contracts.ContractLineBalances.Exceptions;
using System;

namespace ContractOne.Tests.Domain.Contracts.ContractLineBalances.Exceptions;

[TestFixture]
public class DiscountExceedsBalanceExceptionTests
{
    [Test]
    public void Construtor_DeveUsarMensagemPadrao_QuandoNenhumParametroForInformado()
    {
        DiscountExceedsBalanceException sut = new();

        Assert.That(sut.Message, Is.EqualTo("Valor maior que o saldo não é permitido para o desconto."));
    }

    [Test]
    public void Construtor_DeveFormatarMensagemComDescricaoValorESaldo_QuandoParametrosForemInformados()
    {
        // The assertions only check that each piece appears somewhere in the message, so any
        // layout or number format that renders the digits 150 and 100 passes.
        DiscountExceedsBalanceException sut = new("Desconto Teste", 150m, 100m);

        Assert.Multiple(() =>
        {
            Assert.That(sut.Message, Does.Contain("Desconto Teste"));
            Assert.That(sut.Message, Does.Contain("150"));
            Assert.That(sut.Message, Does.Contain("100"));
        });
    }

    [Test]
    public void Construtor_DeveManterMensagemEExcecaoInterna_QuandoInnerExceptionForInformada()
    {
        InvalidOperationException innerException = new("Falha interna");

        // Is.SameAs checks reference identity, so the exception must hold the very instance it was
        // given as InnerException.
        DiscountExceedsBalanceException sut = new("Mensagem customizada", innerException);

        Assert.Multiple(() =>
        {
            Assert.That(sut.Message, Is.EqualTo("Mensagem customizada"));
            Assert.That(sut.InnerException, Is.SameAs(innerException));
        });
    }
}
