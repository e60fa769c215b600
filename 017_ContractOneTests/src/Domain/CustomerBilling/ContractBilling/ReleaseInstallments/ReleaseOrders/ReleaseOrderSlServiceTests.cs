/*
 * Tests ReleaseOrderSlService.SaveDocumentAndUpdateMeasurementApportionment, which posts a sales
 * order for a marketing document through the service layer. The integration-key lookup is stubbed
 * first. A found entry is returned as Approved. Otherwise, an order entry already on the
 * apportionment is returned. Only when neither exists is a document built, added and then checked
 * for existence. A missing order after the add must raise DocumentNotFoundException, after a
 * history entry and the payload file have been saved. The mocks are rebuilt for each test and
 * wired in by CriaSut.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using ContractOne.Domain.ServiceLayer.Documents.Services;
using ContractOne.Domain.ServiceLayer.Interfaces;
using ContractOne.Domain.ServiceLayer.Paths.Enums;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.Settings.Dtos;
using Moq;
using NUnit.Framework;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Sbo;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

[TestFixture]
public class ReleaseOrderSlServiceTests
{
    /// <summary>
    /// Every marketing document built here carries this key, and each lookup stub expects the same
    /// value, so changing one means changing both.
    /// </summary>
    private const int ChaveIntegracao = 55;
    private const int DocumentoCriadoId = 72;
    private const int DocumentoExistenteId = 321;
    private const int PedidoVinculadoId = 777;
    private const int RateioId = 19;
    /// <summary>
    /// The result the lookup stubs return when no order matches the key.
    /// </summary>
    private const int SemDocumentoSap = 0;

    private Mock<IDocumentService> _documentServiceMock;
    private Mock<IServiceLayerDocumentBuilder> _serviceLayerDocumentBuilderMock;
    private Mock<IBillingInstallmentPayloadStorageService> _billingInstallmentPayloadStorageServiceMock;
    private Mock<IMeasurementApportionmentHistPersistenceService> _measurementApportionmentHistPersistenceServiceMock;

    [SetUp]
    public void Setup()
    {
        _documentServiceMock = new Mock<IDocumentService>();
        _serviceLayerDocumentBuilderMock = new Mock<IServiceLayerDocumentBuilder>();
        _billingInstallmentPayloadStorageServiceMock = new Mock<IBillingInstallmentPayloadStorageService>();
        _measurementApportionmentHistPersistenceServiceMock = new Mock<IMeasurementApportionmentHistPersistenceService>();
    }

    private ReleaseOrderSlService CriaSut()
    {
        return new ReleaseOrderSlService(
            _documentServiceMock.Object,
            _serviceLayerDocumentBuilderMock.Object,
            _billingInstallmentPayloadStorageServiceMock.Object,
            _measurementApportionmentHistPersistenceServiceMock.Object);
    }

    /// <summary>
    /// The tests only check whether SaveFile is called, never with which config, so these values
    /// are arbitrary for the asserts.
    /// </summary>
    private static PayloadStorageConfig CriaPayloadStorageConfig()
    {
        return new PayloadStorageConfig(false, string.Empty, true);
    }

    /// <summary>
    /// The object type is InvoiceType, but the lookup stubs expect Orders and PreInvoice. If the
    /// service queried with other arguments, the loose mock would return 0 and every test would
    /// take the not-found path.
    /// </summary>
    private static MarketingDocument CriaMarketingDocument()
    {
        return new MarketingDocument
        {
            BoObjectTypesEnum = eDocObjectType.eDocObject_InvoiceType,
            U_C1_IntegrationKey = ChaveIntegracao
        };
    }

    /// <summary>
    /// Runs both when the added order is read back and when it is not. An order that cannot be read
    /// back after the add is an error: its history entry and payload are stored and the error goes
    /// on to the caller.
    /// </summary>
    [TestCase(false)]
    [TestCase(true)]
    public async Task SaveDocumentAndUpdateMeasurementApportionment_DeveVerificarPedidoIncluido_QuandoEnvioRetornarIdentificador(bool exists)
    {
        var marketing = CriaMarketingDocument();
        var credentials = new ServiceLayerUserCredentials("user", "pwd");
        // DocEntry 0 marks the built but unsaved document. The add stub returns a different object
        // with DocEntry 72, which both the existence check and the result use.
        var document = new Document
        {
            DocEntry = 0
        };
        var documentoAdicionado = new Document
        {
            DocEntry = DocumentoCriadoId
        };

        // No order carries the integration key yet and the apportionment holds no order, so the
        // service must build and send a new one.
        _documentServiceMock
            .Setup(s => s.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(
                credentials,
                ServiceLayerPathEntities.Orders,
                ChaveIntegracao,
                DocumentSboTypeEnum.PreInvoice))
            .ReturnsAsync(SemDocumentoSap);

        _serviceLayerDocumentBuilderMock
            .Setup(s => s.CreateDocument(marketing, ServiceLayerPathEntities.Orders))
            .Returns(document);

        _documentServiceMock
            .Setup(s => s.AddDocumentAsync(credentials, document))
            .ReturnsAsync(documentoAdicionado);

        // The exists parameter drives both branches: true gives the success path, false gives the
        // not-found error.
        _documentServiceMock
            .Setup(s => s.DocumentExistAsync(credentials, ServiceLayerPathEntities.Orders, DocumentoCriadoId))
            .ReturnsAsync(exists);

        // Id 19 lets the history verify confirm that the entry refers to this apportionment.
        var measurementApportionment = new MeasurementApportionment { Id = RateioId };

        var sut = CriaSut();

        // Kept as a local function so the false case can hand it to ThrowsAsync, which runs it and
        // catches the exception.
        Task<ContractOne.Domain.TransactionNotifications.IProcessAuthorizationAlternativeReturn> Acao() =>
            sut.SaveDocumentAndUpdateMeasurementApportionment(
                marketing,
                CriaPayloadStorageConfig(),
                measurementApportionment,
                credentials);

        if (exists)
        {
            // Awaited only on the success path, since calling it when exists is false would throw
            // out of the test.
            var resultado = await Acao();

            // Success returns the newly added entry 72 as Approved, and no payload file is
            // written.
            Assert.That(resultado.DocEntry, Is.EqualTo(DocumentoCriadoId));
            Assert.That(resultado.PreInvoiceStatusEnum, Is.EqualTo(PreInvoiceStatusEnum.Approved));
            _billingInstallmentPayloadStorageServiceMock.Verify(
                s => s.SaveFile(It.IsAny<PayloadStorageConfig>(), It.IsAny<string>(), It.IsAny<string>()),
                Times.Never);
            return;
        }

        // NUnit's ThrowsAsync blocks until the task ends, so the verifies below see every call
        // made before the exception.
        Assert.ThrowsAsync<ContractOne.Domain.Sbo.Documents.Exceptions.DocumentNotFoundException>(Acao);
        _measurementApportionmentHistPersistenceServiceMock.Verify(
            s => s.SaveHist(It.Is<SaveMeasurementApportionmentHistContext>(h => h.MeasurementApportionmentId == RateioId)),
            Times.Once);
        _billingInstallmentPayloadStorageServiceMock.Verify(
            s => s.SaveFile(It.IsAny<PayloadStorageConfig>(), It.IsAny<string>(), It.IsAny<string>()),
            Times.Once);
    }

    /// <summary>
    /// When an order with the same integration key already exists, its entry is returned as
    /// Approved and nothing new is posted, so releasing twice does not create a duplicate.
    /// </summary>
    [Test]
    public async Task SaveDocumentAndUpdateMeasurementApportionment_DeveRetornarDocEntryExistente_QuandoDocumentoJaExistir()
    {
        var marketing = CriaMarketingDocument();
        var credentials = new ServiceLayerUserCredentials("user", "pwd");

        // A non-zero entry from the lookup short-circuits the rest: 321 comes straight back.
        _documentServiceMock
            .Setup(s => s.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(
                credentials,
                ServiceLayerPathEntities.Orders,
                ChaveIntegracao,
                DocumentSboTypeEnum.PreInvoice))
            .ReturnsAsync(DocumentoExistenteId);

        var sut = CriaSut();

        // AddDocumentAsync has no stub here, so the Never verify is what shows that nothing was
        // posted.
        var resultado = await sut.SaveDocumentAndUpdateMeasurementApportionment(
            marketing,
            CriaPayloadStorageConfig(),
            new MeasurementApportionment(),
            credentials);

        Assert.That(resultado.DocEntry, Is.EqualTo(DocumentoExistenteId));
        Assert.That(resultado.PreInvoiceStatusEnum, Is.EqualTo(PreInvoiceStatusEnum.Approved));
        _documentServiceMock.Verify(s => s.AddDocumentAsync(It.IsAny<ServiceLayerUserCredentials>(), It.IsAny<Document>()), Times.Never);
    }

    /// <summary>
    /// When the order lookup finds nothing but the apportionment already holds a sales order
    /// entry, that entry is returned and no document is added.
    /// </summary>
    [Test]
    public async Task SaveDocumentAndUpdateMeasurementApportionment_DeveRetornarSalesOrderDocEntry_QuandoRateioJaPossuirPedido()
    {
        var marketing = CriaMarketingDocument();
        var credentials = new ServiceLayerUserCredentials("user", "pwd");

        _documentServiceMock
            .Setup(s => s.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(
                credentials,
                ServiceLayerPathEntities.Orders,
                ChaveIntegracao,
                DocumentSboTypeEnum.PreInvoice))
            .ReturnsAsync(SemDocumentoSap);

        // The lookup returns 0, so the apportionment's 777 is the only possible source of the
        // result.
        var measurementApportionment = new MeasurementApportionment
        {
            SalesOrderDocEntry = PedidoVinculadoId
        };

        var sut = CriaSut();

        // Neither the builder nor the add is stubbed, so reaching them would give null or default
        // values instead of 777.
        var resultado = await sut.SaveDocumentAndUpdateMeasurementApportionment(
            marketing,
            CriaPayloadStorageConfig(),
            measurementApportionment,
            credentials);

        Assert.That(resultado.DocEntry, Is.EqualTo(PedidoVinculadoId));
        // Never proves that an order entry already on the apportionment stops the service before
        // any document is posted.
        _documentServiceMock.Verify(s => s.AddDocumentAsync(It.IsAny<ServiceLayerUserCredentials>(), It.IsAny<Document>()), Times.Never);
    }
}
