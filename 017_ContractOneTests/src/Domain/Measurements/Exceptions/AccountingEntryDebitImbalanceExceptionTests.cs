/*
 * Verifies the constructors of AccountingEntryDebitImbalanceException. Without arguments the
 * message must equal the localized debit-side default, a given message must come back unchanged,
 * and a given cause must be exposed as InnerException.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Measurements.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.Exceptions;

[TestFixture]
public class AccountingEntryDebitImbalanceExceptionTests
{
    [Test]
    public void Construtor_SemParametros_DeveDefinirMensagemPadrao()
    {
        var sut = new AccountingEntryDebitImbalanceException();

        // The expected text is localized too, so the comparison matches under any translation
        // i18n() returns.
        Assert.That(sut.Message,
            Is.EqualTo("Lançamento contábil com desbalanceamento anormal detectado no débito. Revise manualmente.".i18n()));
    }

    [Test]
    public void Construtor_ComMensagem_DeveDefinirMensagemInformada()
    {
        var sut = new AccountingEntryDebitImbalanceException("mensagem customizada");

        Assert.That(sut.Message, Is.EqualTo("mensagem customizada"));
    }

    [Test]
    public void Construtor_ComMensagemECausa_DeveDefinirMensagemEInnerException()
    {
        var causa = new InvalidOperationException("causa raiz");

        var sut = new AccountingEntryDebitImbalanceException("mensagem customizada", causa);

        Assert.That(sut.Message, Is.EqualTo("mensagem customizada"));
        // Reference identity is checked, so wrapping or copying the cause would fail here.
        Assert.That(sut.InnerException, Is.SameAs(causa));
    }
}
