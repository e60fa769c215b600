/*
 * NUnit tests for ContractLineWithoutLineTotalBalanceException. They check that the item-data
 * constructor puts the item code, the item name and the line id into Message, that a plain message
 * is kept unchanged, and that a message with an inner exception keeps both. Every test uses only
 * local constants and a fresh exception.
 */
using System;
using ContractOne.Domain.Contracts.ContractLines.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.Exceptions;

[TestFixture]
public class ContractLineWithoutLineTotalBalanceExceptionTests
{
    [Test]
    public void Constructor_DeveFormatarMensagemComDadosDoItem_QuandoCodigoNomeELinhaForemInformados()
    {
        const string codigoItem = "ITEM001";
        const string nomeItem = "Item de Teste";
        const int linhaId = 15;

        var sut = new ContractLineWithoutLineTotalBalanceException(codigoItem, nomeItem, linhaId);

        // Assert.Multiple runs all three substring checks and reports every missing value
        // together, instead of stopping at the first failure.
        Assert.Multiple(() =>
        {
            Assert.That(sut.Message, Does.Contain(codigoItem));
            Assert.That(sut.Message, Does.Contain(nomeItem));
            // The int id is compared as text, so 15 must appear in Message as the characters "15".
            Assert.That(sut.Message, Does.Contain(linhaId.ToString()));
        });
    }

    [Test]
    public void Constructor_DeveDefinirMensagemInformada_QuandoMensagemForInformada()
    {
        const string mensagem = "Mensagem customizada";

        var sut = new ContractLineWithoutLineTotalBalanceException(mensagem);

        Assert.That(sut.Message, Is.EqualTo(mensagem));
    }

    [Test]
    public void Constructor_DeveDefinirMensagemEExcecaoInterna_QuandoAmbosForemInformados()
    {
        const string mensagem = "Mensagem customizada";
        var excecaoInterna = new InvalidOperationException("Erro interno");

        var sut = new ContractLineWithoutLineTotalBalanceException(mensagem, excecaoInterna);

        // Message must equal the given text exactly, and InnerException must be the same instance.
        Assert.Multiple(() =>
        {
            Assert.That(sut.Message, Is.EqualTo(mensagem));
            Assert.That(sut.InnerException, Is.SameAs(excecaoInterna));
        });
    }
}
