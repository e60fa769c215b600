/*
 * Checks the three constructors of AccountingEntryCreditImbalanceException. No arguments gives the
 * localized default about a credit-side imbalance, a message argument is kept verbatim, and a
 * message with a cause keeps both.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Measurements.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.Exceptions;

[TestFixture]
public class AccountingEntryCreditImbalanceExceptionTests
{
    [Test]
    public void Construtor_SemParametros_DeveDefinirMensagemPadrao()
    {
        var sut = new AccountingEntryCreditImbalanceException();

        // The expected default also goes through i18n(), so the check follows whatever translation
        // that extension applies.
        Assert.That(sut.Message,
            Is.EqualTo("Lançamento contábil com desbalanceamento anormal detectado no crédito. Revise manualmente.".i18n()));
    }

    [Test]
    public void Construtor_ComMensagem_DeveDefinirMensagemInformada()
    {
        var sut = new AccountingEntryCreditImbalanceException("mensagem customizada");

        Assert.That(sut.Message, Is.EqualTo("mensagem customizada"));
    }

    [Test]
    public void Construtor_ComMensagemECausa_DeveDefinirMensagemEInnerException()
    {
        var causa = new InvalidOperationException("causa raiz");

        var sut = new AccountingEntryCreditImbalanceException("mensagem customizada", causa);

        Assert.That(sut.Message, Is.EqualTo("mensagem customizada"));
        // Is.SameAs requires the very object passed in, not merely an equal one.
        Assert.That(sut.InnerException, Is.SameAs(causa));
    }
}
