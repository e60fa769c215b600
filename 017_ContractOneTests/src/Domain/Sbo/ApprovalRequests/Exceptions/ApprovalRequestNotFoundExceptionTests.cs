/*
 * Tests both constructors of ApprovalRequestNotFoundException. One takes a draft DocEntry and
 * builds a localized message from it, and the other passes a given message and inner exception
 * straight through.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Sbo.ApprovalRequests.Exceptions;

namespace ContractOne.Tests.Domain.Sbo.ApprovalRequests.Exceptions;

[TestFixture]
public class ApprovalRequestNotFoundExceptionTests
{
    [Test]
    public void Construtor_DeveMontarMensagemComORascunho_QuandoInformadoDocEntryDoRascunho()
    {
        // Arrange
        var expectedMessage = "Documento para confirmação vinculado ao rascunho [{0}] não encontrado".i18n(777);

        // Act
        var result = new ApprovalRequestNotFoundException(777);

        // Assert
        Assert.That(result.Message, Is.EqualTo(expectedMessage));
        Assert.That(result.InnerException, Is.Null);
    }

    [Test]
    public void Construtor_DeveManterMensagemEInnerException_QuandoInformados()
    {
        // Arrange
        var innerException = new InvalidOperationException("Erro de origem");

        // Act
        var result = new ApprovalRequestNotFoundException("Mensagem customizada", innerException);

        // Assert
        Assert.That(result.Message, Is.EqualTo("Mensagem customizada"));
        // SameAs requires the very instance that was passed in, not merely an equal one.
        Assert.That(result.InnerException, Is.SameAs(innerException));
    }
}
