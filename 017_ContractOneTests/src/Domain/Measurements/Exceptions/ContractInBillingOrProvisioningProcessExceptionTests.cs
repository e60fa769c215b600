/*
 * Checks the three constructors of the billing-or-provisioning exception. An integer contract id
 * yields the default message formatted with that id. A custom string becomes the message as given.
 * A message with a cause keeps both, and the cause must be the same instance.
 */
using System;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Measurements.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.Exceptions;

[TestFixture]
public class ContractInBillingOrProvisioningProcessExceptionTests
{
    [Test]
    public void Construtor_ComContractId_DeveDefinirMensagemPadraoComOIdDoContrato()
    {
        var sut = new ContractInBillingOrProvisioningProcessException(55);

        // The expected text goes through the same i18n call with 55, so the assertion follows
        // whatever that call returns rather than a fixed literal.
        Assert.That(sut.Message, Is.EqualTo("O contrato [{0}] está em processo de faturamento ou provisionamento: existe medição com status de pré-medição, pendente de aprovação, em correção, aprovada ou liberada para faturamento.".i18n(55)));
    }

    [Test]
    public void Construtor_ComMensagem_DeveDefinirMensagemInformada()
    {
        var sut = new ContractInBillingOrProvisioningProcessException("mensagem customizada");

        Assert.That(sut.Message, Is.EqualTo("mensagem customizada"));
    }

    [Test]
    public void Construtor_ComMensagemECausa_DeveDefinirMensagemEInnerException()
    {
        var innerException = new InvalidOperationException("causa raiz");

        var sut = new ContractInBillingOrProvisioningProcessException("mensagem customizada", innerException);

        Assert.That(sut.Message, Is.EqualTo("mensagem customizada"));
        // SameAs compares references, so wrapping or copying the cause would fail.
        Assert.That(sut.InnerException, Is.SameAs(innerException));
    }
}
