/*
 * Tests the three constructors of MeasurementNotWaitingReleasedException: the id one builds a
 * default message that includes the id, the message-only one keeps the text as given, and the
 * message-and-cause one also sets InnerException.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.Exceptions;

[TestFixture]
public class MeasurementNotWaitingReleasedExceptionTests
{
    // =========================================================================
    // Mensagem padrão — construtor com objectId
    // =========================================================================

    [Test]
    public void MeasurementNotWaitingReleasedException_DeveTerMensagemPadrao_QuandoReceberMeasurementId()
    {
        // Act
        var resultado = new MeasurementNotWaitingReleasedException(77);

        // Assert
        Assert.That(resultado.Message, Does.Contain("77"));
    }

    // =========================================================================
    // Mensagem customizada — construtor com mensagem
    // =========================================================================

    [Test]
    public void MeasurementNotWaitingReleasedException_DevePreservarMensagem_QuandoReceberApenasMensagem()
    {
        // Act
        var resultado = new MeasurementNotWaitingReleasedException("mensagem customizada");

        // Assert
        Assert.That(resultado.Message, Is.EqualTo("mensagem customizada"));
    }

    /// <summary>
    /// Covers the usual exception pattern of wrapping a root cause while keeping the caller's
    /// message exactly as given.
    /// </summary>
    [Test]
    public void MeasurementNotWaitingReleasedException_DeveDefinirInnerException_QuandoReceberMensagemECausa()
    {
        // Arrange
        var causa = new InvalidOperationException("causa raiz");

        // Act
        var resultado = new MeasurementNotWaitingReleasedException("mensagem", causa);

        // Assert
        Assert.That(resultado.Message, Is.EqualTo("mensagem"));
        // Reference identity checks that the cause is stored as passed, not wrapped again or
        // replaced.
        Assert.That(resultado.InnerException, Is.SameAs(causa));
    }
}
