using ContractOne.Domain.Billings.BillingCancellations.Exceptions;

namespace ContractOne.Tests.Domain.Billings.BillingCancellations.Exceptions;

/// <summary>
/// Testes das exceções de domínio da apropriação de medição.
/// Valida que cada tipo reencapsula a exceção auxiliar preservando mensagem e causa,
/// permitindo distinguir falhas do sub-processo sem decompor a exceção geral.
/// </summary>
[TestFixture]
public class MeasurementApportionmentExceptionsTests
{
    /// <summary>
    /// Garante que a exceção do sub-processo por Pedido de Venda leva a mensagem e a causa original.
    /// </summary>
    [Test]
    public void MeasurementApportionmentBySalesOrderNotFoundException_DevePreservarMensagemEExcecaoInterna_QuandoConstruidaComAmbas()
    {
        // The message text is arbitrary; only reference identity of the inner exception is
        // checked, so a wrapper that copies or re-creates the cause would fail here.
        var innerException = new Exception("origem");

        var resultado = new MeasurementApportionmentBySalesOrderNotFoundException("mensagem", innerException);

        Assert.Multiple(() =>
        {
            Assert.That(resultado.Message, Is.EqualTo("mensagem"));
            // SameAs rather than EqualTo: the original cause object must be kept, not a clone.
            Assert.That(resultado.InnerException, Is.SameAs(innerException));
        });
    }

    /// <summary>
    /// Garante que a exceção do sub-processo por fatura parcial leva a mensagem e a causa original.
    /// </summary>
    [Test]
    public void MeasurementApportionmentWithPartialBillingException_DevePreservarMensagemEExcecaoInterna_QuandoConstruidaComAmbas()
    {
        var innerException = new Exception("origem");

        var resultado = new MeasurementApportionmentWithPartialBillingException("mensagem", innerException);

        // Multiple reports both assertions even when the first fails, so a lost message and a lost
        // cause show up together.
        Assert.Multiple(() =>
        {
            Assert.That(resultado.Message, Is.EqualTo("mensagem"));
            Assert.That(resultado.InnerException, Is.SameAs(innerException));
        });
    }
}
