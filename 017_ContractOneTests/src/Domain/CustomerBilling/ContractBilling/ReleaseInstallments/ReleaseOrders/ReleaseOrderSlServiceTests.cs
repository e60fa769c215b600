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

/// <summary>
/// Tests for ReleaseOrderSlService, with every collaborator mocked so only the service's own
/// decisions are checked. Moq mocks are loose, so any call not set up returns default values such
/// as 0 or null.
/// </summary>
[TestFixture]
public class ReleaseOrderSlServiceTests
{
    private const int ChaveIntegracao = 55;
    private const int DocumentoCriadoId = 72;
    private const int DocumentoExistenteId = 321;
    private const int PedidoVinculadoId = 777;
    private const int RateioId = 19;
    /// <summary>
    /// Zero stands for "no SAP document found". The service treats this as the signal to create a
    /// document instead of reusing one.
    /// </summary>
    private const int SemDocumentoSap = 0;

    private Mock<IDocumentService> _documentServiceMock;
    private Mock<IServiceLayerDocumentBuilder> _serviceLayerDocumentBuilderMock;
    private Mock<IBillingInstallmentPayloadStorageService> _billingInstallmentPayloadStorageServiceMock;
    private Mock<IMeasurementApportionmentHistPersistenceService> _measurementApportionmentHistPersistenceServiceMock;

    /// <summary>
    /// NUnit reuses one fixture instance across tests, so the mocks are rebuilt here to keep setups
    /// and recorded calls from leaking between tests.
    /// </summary>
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

    private static PayloadStorageConfig CriaPayloadStorageConfig()
    {
        return new PayloadStorageConfig(false, string.Empty, true);
    }

    private static MarketingDocument CriaMarketingDocument()
    {
        return new MarketingDocument
        {
            BoObjectTypesEnum = eDocObjectType.eDocObject_InvoiceType,
            U_C1_IntegrationKey = ChaveIntegracao
        };
    }

    /// <summary>
    /// Runs both when the linked sales order lookup finds the order and when it returns zero. The
    /// same payload store and history entry are expected in both cases.
    /// </summary>
    [TestCase(false)]
    [TestCase(true)]
    public async Task SaveDocumentAndUpdateMeasurementApportionment_DeveVerificarPedidoIncluido_QuandoEnvioRetornarIdentificador(bool exists)
    {
        var marketing = CriaMarketingDocument();
        var credentials = new ServiceLayerUserCredentials("user", "pwd");
        var document = new Document
        {
            DocEntry = 0
        };
        var documentoAdicionado = new Document
        {
            DocEntry = DocumentoCriadoId
        };

        // The invoice lookup by integration key returns an existing entry in this test too. The
        // verifications below then only hold if the service still builds and sends a new document
        // in this path.
        _documentServiceMock
            .Setup(s => s.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(
                credentials,
                ServiceLayerPathEntities.Invoices,
                ChaveIntegracao,
                DocumentSboTypeEnum.Invoice))
            .ReturnsAsync(DocumentoExistenteId);

        // The callback changes the same Document instance that AddDocumentAsync is set up to
        // match. It puts a line pointing at the apportionment line RateioId so the stored payload
        // can list that line as a child key.
        _serviceLayerDocumentBuilderMock
            .Setup(s => s.BuildDocumentForAddDocument(
                marketing,
                DocumentSboTypeEnum.Invoice,
                ServiceLayerPathEntities.Invoices,
                It.IsAny<PayloadStorageConfig>()))
            .Callback<IMarketingDocument, DocumentSboTypeEnum, ServiceLayerPathEntities, PayloadStorageConfig?>(
                (_, _, _, ps) =>
                {
                    document.DocEntry = SemDocumentoSap;
                    document.DocumentLines.Add(new DocumentLine { MarketingDocumentLine = new MarketingDocumentLine { Id = RateioId } });
                });

        // This matches by reference to `document`. If the service sent a different Document
        // instance, the loose mock would return null instead of documentoAdicionado.
        _documentServiceMock
            .Setup(s => s.AddDocumentAsync(credentials, document))
            .ReturnsAsync(documentoAdicionado);

        // The sales order entry is read from the created document's admin info. That entry then
        // drives the order lookup and the payload LineId checked below.
        _serviceLayerDocumentBuilderMock
            .Setup(s => s.GetSalesOrderDocEntryFromAdminInfo(documentoAdicionado))
            .Returns(PedidoVinculadoId);

        _documentServiceMock
            .Setup(s => s.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(
                credentials,
                ServiceLayerPathEntities.Orders,
                PedidoVinculadoId,
                DocumentSboTypeEnum.Order))
            .ReturnsAsync(exists ? PedidoVinculadoId : SemDocumentoSap);

        // Only the line whose MeasurementLineId equals RateioId matches the document line. The
        // line with id 10 is there so the ChildPreKeys check shows matching rather than copying
        // every id.
        var measurementApportionment = new MeasurementApportionment
        {
            Lines = new List<MeasurementApportionmentLine>
            {
                new() { MeasurementLineId = 10 },
                new() { MeasurementLineId = RateioId }
            }
        };

        var sut = CriaSut();

        // The finally block clears PayloadCaptureResolverContext summaries, which the service may
        // fill during the call. Without it, state could carry over into later tests.
        try
        {
            await sut.SaveDocumentAndUpdateMeasurementApportionment(
                marketing,
                CriaPayloadStorageConfig(),
                measurementApportionment,
                credentials);

            // The stored payload must be recorded as an "Add" against Orders, keyed by the linked
            // sales order entry, and must include the matched apportionment line.
            _billingInstallmentPayloadStorageServiceMock.Verify(
                s => s.StorePayload(
                        It.IsAny<int>(),
                        It.Is<ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.BillingInstallmentPayloadStorageParams>(
                            p => p.LineId == PedidoVinculadoId &&
                                 p.Method == "Add" &&
                                 p.DocumentType == ServiceLayerPathEntities.Orders &&
                                 p.ChildPreKeys.Contains(RateioId))),
                Times.Once);

            _measurementApportionmentHistPersistenceServiceMock.Verify(
                s => s.Adicionar(It.Is<MeasurementApportionmentHist>(
                        h => h.MeasurementApportionmentId == measurementApportionment.Id &&
                             h.ActionType.Value == MeasurementApportionmentActionTypeEnum.Sent)),
                Times.Once);
        }
        finally
        {
            // Runs even if a verification throws, so a failing case still leaves the shared
            // context empty.
            PayloadCaptureResolverContext.ClearSummaries();
        }
    }

    /// <summary>
    /// When an invoice with the same integration key already exists, its entry is returned as
    /// Approved and nothing new is posted, so releasing twice does not create a duplicate.
    /// </summary>
    [Test]
    public async Task SaveDocumentAndUpdateMeasurementApportionment_DeveRetornarDocEntryExistente_QuandoDocumentoJaExistir()
    {
        var marketing = CriaMarketingDocument();
        var credentials = new ServiceLayerUserCredentials("user", "pwd");

        _documentServiceMock
            .Setup(s => s.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(
                credentials,
                ServiceLayerPathEntities.Invoices,
                ChaveIntegracao,
                DocumentSboTypeEnum.Invoice))
            .ReturnsAsync(DocumentoExistenteId);

        var sut = CriaSut();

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
    /// When the invoice lookup finds nothing but the apportionment already holds a sales order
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
                ServiceLayerPathEntities.Invoices,
                ChaveIntegracao,
                DocumentSboTypeEnum.Invoice))
            .ReturnsAsync(SemDocumentoSap);

        var measurementApportionment = new MeasurementApportionment
        {
            SalesOrderDocEntry = PedidoVinculadoId
        };

        var sut = CriaSut();

        var resultado = await sut.SaveDocumentAndUpdateMeasurementApportionment(
            marketing,
            CriaPayloadStorageConfig(),
            measurementApportionment,
            credentials);

        Assert.That(resultado.DocEntry, Is.EqualTo(PedidoVinculadoId));
        _documentServiceMock.Verify(s => s.AddDocumentAsync(It.IsAny<ServiceLayerUserCredentials>(), It.IsAny<Document>()), Times.Never);
    }
}
