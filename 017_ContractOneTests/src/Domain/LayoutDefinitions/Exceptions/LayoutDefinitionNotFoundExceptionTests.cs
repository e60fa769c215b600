/*
 * Checks that LayoutDefinitionNotFoundException fills a code template with the given id, and that
 * it derives from DomainException so callers catching that base type also catch it.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.LayoutDefinitions.Exceptions;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.LayoutDefinitions.Exceptions;

[TestFixture]
public class LayoutDefinitionNotFoundExceptionTests
{
    #region Constantes

    /// <summary>
    /// The expected message is this template passed through i18n with the id, so any change to the
    /// exception's wording or argument fails here.
    /// </summary>
    private const string MENSAGEM_PADRAO = "A definição de layout com o código [{0}] não foi encontrada.";

    #endregion

    #region Construtor

    [TestCase(1)]
    [TestCase(999)]
    public void Construtor_DeveFormatarMensagemComOCodigo_QuandoIdForInformado(int id)
    {
        // Arrange, Act
        var sut = new LayoutDefinitionNotFoundException(id);

        // Assert
        Assert.That(sut.Message, Is.EqualTo(MENSAGEM_PADRAO.i18n(id)));
    }

    [Test]
    public void LayoutDefinitionNotFoundException_DeveSerUmaDomainException_QuandoInstanciada()
    {
        // Arrange, Act
        var sut = new LayoutDefinitionNotFoundException(10);

        // Assert
        Assert.That(sut, Is.InstanceOf<ContractOne.Domain.Exceptions.DomainException>());
    }

    #endregion
}
