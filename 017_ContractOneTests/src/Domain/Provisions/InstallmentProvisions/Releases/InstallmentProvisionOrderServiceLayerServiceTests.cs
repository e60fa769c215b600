/*
 * Checks the Service Layer purchase order service for one measurement. It returns an existing
 * order's entry when the lookup finds one, and otherwise creates the order through the document
 * service. Setup builds credentials, a payload config and a purchase order whose integration key
 * is the measurement id. It then stubs the builder to turn that order into a Service Layer
 * document for the PurchaseOrders path. A helper stubs the lookup by credentials, path, key and
 * pre-provision type. One test covers the found case and one covers the zero (not found) case,
 * where the order is created and then confirmed.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using ContractOne.Domain.ServiceLayer.Documents.Services;
using ContractOne.Domain.ServiceLayer.Interfaces;
using ContractOne.Domain.ServiceLayer.Paths.Enums;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Provisions.InstallmentProvisions.Releases;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Settings.Dtos;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Provisions.InstallmentProvisions.Releases;

[TestFixture]
public class InstallmentProvisionOrderServiceLayerServiceTests
{
    /// <summary>
    /// Shared by the order's integration key and the lookup stub, so both must stay equal for the
    /// stub to match.
    /// </summary>
    private const int MedicaoId = 500;
    private const int PedidoCriado = 72;
    private const int PedidoExistente = 31;

    private Mock<IDocumentService> _documentServiceMock;
    private Mock<IServiceLayerDocumentBuilder> _documentBuilderMock;
    private Mock<IBillingInstallmentPayloadStorageService> _payloadStorageServiceMock;
    private InstallmentProvisionOrderServiceLayerService _sut;
    private ServiceLayerUserCredentials _credenciais;
    private PayloadStorageConfig _payloadConfig;
    private MarketingDocument _pedido;
    private Document _documentoSl;

    [SetUp]
    public void Setup()
    {
        _documentServiceMock = new Mock<IDocumentService>();
        _documentBuilderMock = new Mock<IServiceLayerDocumentBuilder>();
        _payloadStorageServiceMock = new Mock<IBillingInstallmentPayloadStorageService>();
        _credenciais = new ServiceLayerUserCredentials("user", "pwd");
        // UseServiceLayer is true and no payload is used by default, so
        // these tests cover only the plain document path.
        _payloadConfig = new PayloadStorageConfig(
            saveServiceLayerPayload: false,
            serviceLayerPayloadPath: string.Empty,
            useServiceLayer: true
        );

        // U_C1_IntegrationKey set to MedicaoId is what ties this order to the stubbed lookup. OC
        // is the object type used for purchase orders in these tests.
        _pedido = new MarketingDocument
        {
            BoObjectTypesEnum = ContractOne.Common.Sbo.Documents.eDocObjectType.OC,
            U_C1_IntegrationKey = MedicaoId
        };

        _documentoSl = new Document
        {
            CardCode = "F0001"
        };

        // The builder stub matches on this exact order instance and path, so the document passed
        // to AddDocumentAsync is _documentoSl.
        _documentBuilderMock
            .Setup(b => b.CreateDocument(_pedido, ServiceLayerPathEntities.PurchaseOrders))
            .Returns(_documentoSl);

        _sut = new InstallmentProvisionOrderServiceLayerService(
            _documentServiceMock.Object,
            _documentBuilderMock.Object,
            _payloadStorageServiceMock.Object
        );
    }

    /// <summary>
    /// The lookup is stubbed with ReturnsAsync, and its arguments must match exactly: the same
    /// credentials instance, PurchaseOrders, 500 and PreProvision.
    /// </summary>
    private void ConfiguraPedidoExistente(int docEntry)
        => _documentServiceMock
            .Setup(s => s.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(
                _credenciais,
                ServiceLayerPathEntities.PurchaseOrders,
                MedicaoId,
                DocumentSboTypeEnum.PreProvision))
            .ReturnsAsync(docEntry);

    /// <summary>
    /// The found entry, 31, is returned unchanged, and no add call is made with any credentials or
    /// document.
    /// </summary>
    [Test]
    public async Task AddPurchaseOrderAsync_DeveRetornarPedidoExistente_QuandoMedicaoJaTiverPedidoNoSap()
    {
        ConfiguraPedidoExistente(PedidoExistente);

        var result = await _sut.AddPurchaseOrderAsync(_pedido, _payloadConfig, _credenciais);

        Assert.That(result, Is.EqualTo(PedidoExistente));
        _documentServiceMock.Verify(
            s => s.AddDocumentAsync(
                It.IsAny<ServiceLayerUserCredentials>(),
                It.IsAny<Document>()),
            Times.Never);
    }

    [Test]
    public async Task AddPurchaseOrderAsync_DeveAdicionarPedidoDeCompra_QuandoNaoHouverPedidoDaMedicao()
    {
        // 0 stands for "no order found", which sends the service down
        // the creation path.
        ConfiguraPedidoExistente(0);
        // The added document comes back with DocEntry 72, and that number is what the existence
        // check and the assertion then use.
        _documentServiceMock.Setup(s => s.AddDocumentAsync(_credenciais, _documentoSl)).ReturnsAsync(new Document { DocEntry = PedidoCriado });
        // The service reads the added order back before it answers.
        _documentServiceMock.Setup(s => s.DocumentExistAsync(_credenciais, ServiceLayerPathEntities.PurchaseOrders, PedidoCriado)).ReturnsAsync(true);

        var result = await _sut.AddPurchaseOrderAsync(_pedido, _payloadConfig, _credenciais);

        Assert.That(result, Is.EqualTo(PedidoCriado));
        // Once, with the built document, so the order is added a single time and not retried.
        _documentServiceMock.Verify(s => s.AddDocumentAsync(_credenciais, _documentoSl), Times.Once);
    }
}
