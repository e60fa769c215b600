/*
 * Checks the three constructors of MeasurementLineNotFoundException. A line number should yield
 * the localized default message, a plain message should be used as given with no inner exception,
 * and a message with a cause should keep that exact cause object.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Measurements.MeasurementLines.Exceptions;

namespace ContractOne.Tests.Domain.Measurements.MeasurementLines.Exceptions;

[TestFixture]
public class MeasurementLineNotFoundExceptionTests
{
    [Test]
    public void MeasurementLineNotFoundException_DeveTerMensagemPadrao_QuandoReceberNumeroDaLinha()
    {
        var result = new MeasurementLineNotFoundException(42);

        // The expected text comes from the same i18n call with 42 as its argument, so the test
        // compares against the localized message rather than the raw template.
        Assert.That(result.Message, Is.EqualTo("Linha de medição Nº [{0}] não encontrada.".i18n(42)));
    }

    [Test]
    public void MeasurementLineNotFoundException_DeveUsarMensagemInformada_QuandoReceberMensagem()
    {
        var result = new MeasurementLineNotFoundException("mensagem personalizada");

        Assert.Multiple(() =>
        {
            Assert.That(result.Message, Is.EqualTo("mensagem personalizada"));
            Assert.That(result.InnerException, Is.Null);
        });
    }

    [Test]
    public void MeasurementLineNotFoundException_DeveDefinirInnerException_QuandoReceberMensagemECausa()
    {
        var innerException = new InvalidOperationException("causa raiz");

        var result = new MeasurementLineNotFoundException("mensagem", innerException);

        Assert.Multiple(() =>
        {
            Assert.That(result.Message, Is.EqualTo("mensagem"));
            Assert.That(result.InnerException, Is.SameAs(innerException));
        });
    }
}
