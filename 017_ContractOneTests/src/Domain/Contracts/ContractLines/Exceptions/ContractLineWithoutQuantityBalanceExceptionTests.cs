/*
 * NUnit tests for ContractLineWithoutQuantityBalanceException, mirroring the line-total balance
 * tests with different item data. The constructor that takes a code, a name and a line id must put
 * all three into Message. The other two constructors must keep a given message unchanged, and the
 * last must also keep the given inner exception. Each test is self-contained.
 */
using System;
using ContractOne.Domain.Contracts.ContractLines.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.Exceptions;

[TestFixture]
public class ContractLineWithoutQuantityBalanceExceptionTests
{
    [Test]
    public void Constructor_DeveFormatarMensagemComDadosDoItem_QuandoCodigoNomeELinhaForemInformados()
    {
        const string codigoItem = "ITEM002";
        const string nomeItem = "Item de Teste Quantidade";
        const int linhaId = 22;

        // Arguments follow the order code, name, line id; only their presence in Message is
        // checked, not their position.
        var sut = new ContractLineWithoutQuantityBalanceException(codigoItem, nomeItem, linhaId);

        Assert.Multiple(() =>
        {
            Assert.That(sut.Message, Does.Contain(codigoItem));
            Assert.That(sut.Message, Does.Contain(nomeItem));
            // linhaId.ToString() turns 22 into "22" before the substring check.
            Assert.That(sut.Message, Does.Contain(linhaId.ToString()));
        });
    }

    [Test]
    public void Constructor_DeveDefinirMensagemInformada_QuandoMensagemForInformada()
    {
        const string mensagem = "Mensagem customizada";

        var sut = new ContractLineWithoutQuantityBalanceException(mensagem);

        Assert.That(sut.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void Constructor_DeveDefinirMensagemEExcecaoInterna_QuandoAmbosForemInformados()
    {
        const string mensagem = "Mensagem customizada";
        var excecaoInterna = new InvalidOperationException("Erro interno");

        var sut = new ContractLineWithoutQuantityBalanceException(mensagem, excecaoInterna);

        Assert.Multiple(() =>
        {
            Assert.That(sut.Message, Is.EqualTo(mensagem));
            // Reference identity is required: wrapping or copying the inner exception would fail
            // here.
            Assert.That(sut.InnerException, Is.SameAs(excecaoInterna));
        });
    }
}
