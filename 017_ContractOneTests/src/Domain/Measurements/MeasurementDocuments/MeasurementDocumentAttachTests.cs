/*
 * Unit tests for MeasurementDocumentAttach cover its starting state, the two methods that change
 * approval status, the contract-type check and plain property storage. Each test builds its own
 * instance with an object initializer, so tests share no state and can run in any order. The
 * status tests first set a status other than the expected one, so an assertion can only pass if
 * the method really changes it.
 */
using System.IO;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Measurements.MeasurementDocuments;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Measurements.MeasurementDocuments;

[TestFixture]
public class MeasurementDocumentAttachTests
{
    #region MeasurementDocumentAttach

    /// <summary>
    /// Archive must already be a non-null MemoryStream when the object is built, so code can read
    /// or write it without creating a stream first.
    /// </summary>
    [Test]
    public void MeasurementDocumentAttach_DeveIniciarComArchiveVazio_QuandoForInstanciado()
    {
        // Arrange
        var sut = new MeasurementDocumentAttach();

        // Assert
        Assert.That(sut.Archive, Is.Not.Null.And.InstanceOf<MemoryStream>());
    }

    #endregion

    #region SetPending

    /// <summary>
    /// The test starts from ApprovedDocument rather than the default, so it also catches a
    /// SetPending that leaves a non-pending status in place.
    /// </summary>
    [Test]
    public void SetPending_DeveDefinirStatusComoDocumentoPendente_QuandoChamado()
    {
        // Arrange
        var sut = new MeasurementDocumentAttach
        {
            ApprovalStatusEnum = MeasurementDocumentAttachApprovalStatusEnum.ApprovedDocument
        };

        // Act
        sut.SetPending();

        // Assert
        Assert.That(sut.ApprovalStatusEnum, Is.EqualTo(MeasurementDocumentAttachApprovalStatusEnum.PendingDocument));
    }

    #endregion

    #region Disapprove

    /// <summary>
    /// The test starts from PendingDocument, so moving to RejectedDocument is the only way the
    /// assertion can pass.
    /// </summary>
    [Test]
    public void Disapprove_DeveDefinirStatusComoDocumentoReprovado_QuandoChamado()
    {
        // Arrange
        var sut = new MeasurementDocumentAttach
        {
            ApprovalStatusEnum = MeasurementDocumentAttachApprovalStatusEnum.PendingDocument
        };

        // Act
        sut.Disapprove();

        // Assert
        Assert.That(sut.ApprovalStatusEnum, Is.EqualTo(MeasurementDocumentAttachApprovalStatusEnum.RejectedDocument));
    }

    #endregion

    #region IsContractTypeNone

    /// <summary>
    /// Each TestCase runs the method once with its own enum value: None gives true, and Customer
    /// and Provider both give false.
    /// </summary>
    [TestCase(ContractTypeEnum.None, true)]
    [TestCase(ContractTypeEnum.Customer, false)]
    [TestCase(ContractTypeEnum.Provider, false)]
    public void IsContractTypeNone_DeveIndicarSeOTipoDeContratoNaoForDefinido_QuandoTipoForAvaliado(
        ContractTypeEnum tipo,
        bool esperado)
    {
        // Arrange
        var sut = new MeasurementDocumentAttach
        {
            ContractTypeEnum = tipo
        };

        // Act
        var result = sut.IsContractTypeNone();

        // Assert
        Assert.That(result, Is.EqualTo(esperado));
    }

    #endregion

    #region MeasurementDocumentAttach

    /// <summary>
    /// This checks that each property keeps what it was given; Assert.Multiple reports every
    /// mismatched property in one run instead of stopping at the first.
    /// </summary>
    [Test]
    public void MeasurementDocumentAttach_DeveManterOsValoresAtribuidos_QuandoAsPropriedadesForemPreenchidas()
    {
        // Arrange
        var sut = new MeasurementDocumentAttach
        {
            Id = 1,
            MeasurementDocumentId = 2,
            ExtensionFile = "pdf",
            FileName = "nota.pdf",
            ArchiveId = 3,
            ApprovalHistory = "Histórico",
            Sequence = 4
        };

        // Assert
        Assert.Multiple(() =>
        {
            Assert.That(sut.Id, Is.EqualTo(1));
            Assert.That(sut.MeasurementDocumentId, Is.EqualTo(2));
            Assert.That(sut.ExtensionFile, Is.EqualTo("pdf"));
            Assert.That(sut.FileName, Is.EqualTo("nota.pdf"));
            Assert.That(sut.ArchiveId, Is.EqualTo(3));
            Assert.That(sut.ApprovalHistory, Is.EqualTo("Histórico"));
            Assert.That(sut.Sequence, Is.EqualTo(4));
        });
    }

    #endregion
}
