/*
 * Checks the not-approved measurement exception's constructors. A measurement id fills the default
 * message through i18n. A plain string is kept as the message. A string with a cause also keeps
 * the inner exception by reference.
 */
using System;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Measurements.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.Exceptions;

[TestFixture]
public class MeasurementIsNotApprovedExceptionTests
{
    [Test]
    public void Construtor_ComMeasurementId_DeveDefinirMensagemPadraoComOIdDaMedicao()
    {
        var sut = new MeasurementIsNotApprovedException(42);

        // The id 42 is passed both to the constructor and to the expected format, so the two must
        // line up.
        Assert.That(sut.Message, Is.EqualTo("A medição com código [{0}] não está aprovada.".i18n(42)));
    }

    [Test]
    public void Construtor_ComMensagem_DeveDefinirMensagemInformada()
    {
        var sut = new MeasurementIsNotApprovedException("mensagem customizada");

        Assert.That(sut.Message, Is.EqualTo("mensagem customizada"));
    }

    [Test]
    public void Construtor_ComMensagemECausa_DeveDefinirMensagemEInnerException()
    {
        var innerException = new InvalidOperationException("causa raiz");

        var sut = new MeasurementIsNotApprovedException("mensagem customizada", innerException);

        Assert.That(sut.Message, Is.EqualTo("mensagem customizada"));
        Assert.That(sut.InnerException, Is.SameAs(innerException));
    }
}
