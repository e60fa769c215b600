/*
 * NUnit tests for InstallmentsNotFoundException. The ids go in as one preformatted string that
 * must appear in Message. A message with an inner exception must be kept unchanged, and the inner
 * exception must be the same instance.
 */
using System;
using ContractOne.Domain.Contracts.ContractLines.Installments.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Contracts.ContractLines.Installments.Exceptions;

[TestFixture]
public class InstallmentsNotFoundExceptionTests
{
    [Test]
    public void Constructor_DeveFormatarMensagemComIdsDasParcelas_QuandoIdsForemInformados()
    {
        // The ids are a single comma-separated string, not a collection, so the test checks that
        // the text appears unchanged in Message.
        const string idsParcelas = "1, 2, 3";

        var sut = new InstallmentsNotFoundException(idsParcelas);

        Assert.That(sut.Message, Does.Contain(idsParcelas));
    }

    [Test]
    public void Constructor_DeveDefinirMensagemEExcecaoInterna_QuandoAmbosForemInformados()
    {
        const string mensagem = "Mensagem customizada";
        var excecaoInterna = new InvalidOperationException("Erro interno");

        var sut = new InstallmentsNotFoundException(mensagem, excecaoInterna);

        Assert.Multiple(() =>
        {
            Assert.That(sut.Message, Is.EqualTo(mensagem));
            Assert.That(sut.InnerException, Is.SameAs(excecaoInterna));
        });
    }
}
