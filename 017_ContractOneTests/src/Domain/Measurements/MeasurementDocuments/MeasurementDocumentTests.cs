/*
 * Unit tests for MeasurementDocument check that Attachments starts empty, walk through the rules
 * in Validate and confirm that properties keep their values. The Validate cases set MeasurementId
 * to 0 to hit the missing-id error. With a valid id, only Received true plus NeedAttach true with
 * no attachments fails, and each other combination tested passes. Expected messages pass the same
 * Portuguese source text through i18n() from LanguageExtension, so both sides are translated the
 * same way whatever language is active.
 */
using System;
using ContractOne.Domain.Measurements.MeasurementDocuments;
using static ContractOne.Common.Localizations.LanguageExtension;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.MeasurementDocuments;

[TestFixture]
public class MeasurementDocumentTests
{
    #region MeasurementDocument

    /// <summary>
    /// Attachments must be an empty collection, not null, so tests can call Add and Validate sees
    /// zero items.
    /// </summary>
    [Test]
    public void MeasurementDocument_DeveIniciarComListaDeAnexosVazia_QuandoForInstanciado()
    {
        // Arrange
        var sut = new MeasurementDocument();

        // Assert
        Assert.That(sut.Attachments, Is.Empty);
    }

    #endregion

    #region Validate

    /// <summary>
    /// A MeasurementId of 0 counts as not provided; the message must match the localized text
    /// exactly, so editing the text in Validate means editing it here too.
    /// </summary>
    [Test]
    public void Validate_DeveLancarArgumentException_QuandoIdDaMedicaoNaoForInformado()
    {
        // Arrange
        var sut = new MeasurementDocument
        {
            MeasurementId = 0
        };

        // Act
        var ex = Assert.Throws<ArgumentException>(() => sut.Validate());

        // Assert
        Assert.That(ex.Message, Is.EqualTo("O id da medição é obrigatório.".i18n()));
    }

    /// <summary>
    /// Once the id is valid, this is the failing combination: the document is received, needs an
    /// attachment and has none.
    /// </summary>
    [Test]
    public void Validate_DeveLancarArgumentException_QuandoDocumentoRecebidoExigeAnexoENaoPossuiAnexos()
    {
        // Arrange
        var sut = new MeasurementDocument
        {
            MeasurementId = 1,
            Received = true,
            NeedAttach = true
        };

        // Act
        var ex = Assert.Throws<ArgumentException>(() => sut.Validate());

        // Assert
        Assert.That(ex.Message, Is.EqualTo("O anexo é obrigatório na entrega do documento.".i18n()));
    }

    [Test]
    public void Validate_NaoDeveLancarExcecao_QuandoDocumentoRecebidoExigeAnexoEPossuiAnexos()
    {
        // Arrange
        var sut = new MeasurementDocument
        {
            MeasurementId = 1,
            Received = true,
            NeedAttach = true
        };

        // One attachment with default values is enough to pass, so this test checks only that an
        // attachment is present, not what it contains.
        sut.Attachments.Add(new MeasurementDocumentAttach());

        // Assert
        Assert.DoesNotThrow(() => sut.Validate());
    }

    /// <summary>
    /// NeedAttach alone does not cause the error while the document has not been received.
    /// </summary>
    [Test]
    public void Validate_NaoDeveLancarExcecao_QuandoDocumentoNaoForRecebido()
    {
        // Arrange
        var sut = new MeasurementDocument
        {
            MeasurementId = 1,
            Received = false,
            NeedAttach = true
        };

        // Assert
        Assert.DoesNotThrow(() => sut.Validate());
    }

    /// <summary>
    /// Received alone does not cause the error when no attachment is needed.
    /// </summary>
    [Test]
    public void Validate_NaoDeveLancarExcecao_QuandoDocumentoRecebidoNaoExigeAnexo()
    {
        // Arrange
        var sut = new MeasurementDocument
        {
            MeasurementId = 1,
            Received = true,
            NeedAttach = false
        };

        // Assert
        Assert.DoesNotThrow(() => sut.Validate());
    }

    [Test]
    public void MeasurementDocument_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        // Arrange
        var dataAdicao = new DateTime(2026, 2, 10);
        // DateAdd is compared by equality with the same DateTime value that was assigned, so any
        // change to the stored value would fail the test.
        var sut = new MeasurementDocument
        {
            Id = 1,
            ContractDocumentId = 2,
            TypeDocumentId = 3,
            Description = "Nota Fiscal",
            ArchiveId = 4,
            Comments = "Comentário",
            DateAdd = dataAdicao,
            SaveAttachmentInNfe = true,
            PaymentBlock = true
        };

        // Assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.ContractDocumentId, Is.EqualTo(2));
            Assert.That(sut.TypeDocumentId, Is.EqualTo(3));
            Assert.That(sut.Description, Is.EqualTo("Nota Fiscal"));
            Assert.That(sut.ArchiveId, Is.EqualTo(4));
            Assert.That(sut.Comments, Is.EqualTo("Comentário"));
            Assert.That(sut.DateAdd, Is.EqualTo(dataAdicao));
            Assert.That(sut.SaveAttachmentInNfe, Is.True);
            Assert.That(sut.PaymentBlock, Is.True);
        });
    }

    #endregion
}
