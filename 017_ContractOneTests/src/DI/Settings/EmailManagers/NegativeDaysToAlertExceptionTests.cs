/*
 * Checks that NegativeDaysToAlertException builds its default message and derives from Exception.
 * The expected literal goes through the same i18n extension, so both sides of the comparison are
 * treated alike.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.EmailManagers.Exceptions;

namespace ContractOne.Tests.DI.Settings.EmailManagers;

[TestFixture]
public class NegativeDaysToAlertExceptionTests
{
    [Test]
    public void Construtor_DeveMontarMensagemPadrao_QuandoInstanciado()
    {
        // Arrange & Act
        var sut = new NegativeDaysToAlertException();

        // Assert
        Assert.That(sut.Message, Is.EqualTo("Dias para alerta não pode ser negativo.".i18n()));
    }

    /// <summary>
    /// Is.InstanceOf also accepts subclasses, so this test holds for a direct or an indirect
    /// Exception base.
    /// </summary>
    [Test]
    public void Construtor_DeveHerdarDeException_QuandoInstanciado()
    {
        // Arrange & Act
        var sut = new NegativeDaysToAlertException();

        // Assert
        Assert.That(sut, Is.InstanceOf<Exception>());
    }
}
