/*
 * Tests the constructors of AccountingEntryImbalanceException, whose default text names no debit
 * or credit side. The parameterless form must yield that localized default, and the other two must
 * keep the supplied message and, when given, the same cause object.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Measurements.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.Exceptions;

[TestFixture]
public class AccountingEntryImbalanceExceptionTests
{
    [Test]
    public void Construtor_SemParametros_DeveDefinirMensagemPadrao()
    {
        var sut = new AccountingEntryImbalanceException();

        // Localizing the expected string keeps this assertion valid under any active translation.
        Assert.That(sut.Message,
            Is.EqualTo("Lançamento contábil com desbalanceamento anormal detectado. Revise manualmente.".i18n()));
    }

    [Test]
    public void Construtor_ComMensagem_DeveDefinirMensagemInformada()
    {
        var sut = new AccountingEntryImbalanceException("mensagem customizada");

        Assert.That(sut.Message, Is.EqualTo("mensagem customizada"));
    }

    [Test]
    public void Construtor_ComMensagemECausa_DeveDefinirMensagemEInnerException()
    {
        var causa = new InvalidOperationException("causa raiz");

        var sut = new AccountingEntryImbalanceException("mensagem customizada", causa);

        Assert.That(sut.Message, Is.EqualTo("mensagem customizada"));
        Assert.That(sut.InnerException, Is.SameAs(causa));
    }
}
