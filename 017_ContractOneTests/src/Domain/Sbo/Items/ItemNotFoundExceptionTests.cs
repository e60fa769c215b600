/*
 * Checks both ItemNotFoundException constructors. The single-argument form builds a localized
 * message around the item code and has no inner exception. The two-argument form keeps the given
 * message and inner exception exactly as passed in.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Sbo.Items.Exceptions;

namespace ContractOne.Tests.Domain.Sbo.Items;

/// <summary>
///     <see cref="ItemNotFoundException" />
/// </summary>
[TestFixture]
public class ItemNotFoundExceptionTests
{
    [Test]
    public void
        Construtor_DeveMontarMensagemComOCodigoDoItem_QuandoInformadoCodigoDoItem()
    {
        // Arrange
        var codigoItem       = "ITEM123";
        // The expected text goes through the same i18n call as the code under test, so the test
        // holds whatever translation is active.
        var mensagemEsperada = "Não encontrado item com código [{0}]".i18n(codigoItem);

        // Act
        var result = new ItemNotFoundException(codigoItem);
        // Assert
        Assert.That(result.Message, Is.EqualTo(mensagemEsperada));
        // Only the code is passed here, so no inner exception is attached.
        Assert.That(result.InnerException, Is.Null);
    }

    [Test]
    public void
        Construtor_DeveManterMensagemEInnerException_QuandoInformados()
    {
        // Arrange
        var innerException = new InvalidOperationException("Erro de origem");
        var mensagem       = "Mensagem de erro customizada";

        // Act
        var result =
            new ItemNotFoundException(mensagem, innerException);

        // Assert
        Assert.That(result.Message, Is.EqualTo("Mensagem de erro customizada"));
        // SameAs checks that the very same object is kept, which equality alone would not prove.
        Assert.That(result.InnerException, Is.SameAs(innerException));
    }
}
