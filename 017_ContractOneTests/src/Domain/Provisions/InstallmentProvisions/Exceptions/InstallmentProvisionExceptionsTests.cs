/*
 * Checks that three installment provision exceptions each offer the same three constructors. With
 * no arguments, the exception gives a default message run through i18n. A message argument is kept
 * as given, and a message with an inner exception keeps that exact inner instance.
 */
using ContractOne.Domain.Provisions.InstallmentProvisions.Exceptions;
using ContractOne.Common.Localizations;
using NUnit.Framework;
using System;

namespace ContractOne.Tests.Domain.Provisions.InstallmentProvisions.Exceptions;

[TestFixture]
public class InstallmentProvisionExceptionsTests
{
    /// <summary>
    /// One shared inner exception is used by every test, so Is.SameAs can check reference identity.
    /// A wrapped or copied exception would fail.
    /// </summary>
    private static readonly Exception Interna = new InvalidOperationException("interna");

    [Test]
    public void ReferenceBaseDateNotInformedException_DeveMontarMensagens_QuandoConstruida()
    {
        var padrao = new ReferenceBaseDateNotInformedException();
        var simples = new ReferenceBaseDateNotInformedException("mensagem");
        var comInterna = new ReferenceBaseDateNotInformedException("mensagem", Interna);

        // The expected text also goes through i18n, so the check holds under whatever localization
        // is active, as long as the exception uses the same source text.
        Assert.That(padrao.Message, Is.EqualTo("Data base não informada para cálculo de referência inicial e final".i18n()), "padrao.Message");
        Assert.That(simples.Message, Is.EqualTo("mensagem"), "simples.Message");
        Assert.That(comInterna.InnerException, Is.SameAs(Interna), "comInterna.InnerException");
    }

    [Test]
    public void ProvisionDocDateNotInformedException_DeveMontarMensagens_QuandoConstruida()
    {
        var padrao = new ProvisionDocDateNotInformedException();
        var simples = new ProvisionDocDateNotInformedException("mensagem");
        var comInterna = new ProvisionDocDateNotInformedException("mensagem", Interna);

        // Each default message differs from the others, so a constructor that used another
        // exception's text would fail here.
        Assert.That(padrao.Message, Is.EqualTo("Data de lançamento não informada".i18n()), "padrao.Message");
        Assert.That(simples.Message, Is.EqualTo("mensagem"), "simples.Message");
        Assert.That(comInterna.InnerException, Is.SameAs(Interna), "comInterna.InnerException");
    }

    [Test]
    public void ProvisionTaxDateNotInformedException_DeveMontarMensagens_QuandoConstruida()
    {
        var padrao = new ProvisionTaxDateNotInformedException();
        var simples = new ProvisionTaxDateNotInformedException("mensagem");
        var comInterna = new ProvisionTaxDateNotInformedException("mensagem", Interna);

        Assert.That(padrao.Message, Is.EqualTo("Data do documento não informada".i18n()), "padrao.Message");
        Assert.That(simples.Message, Is.EqualTo("mensagem"), "simples.Message");
        Assert.That(comInterna.InnerException, Is.SameAs(Interna), "comInterna.InnerException");
    }
}
