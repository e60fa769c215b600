/*
 * Tests SaveSapDocument on BillingInvoiceSlService, which turns a marketing document into a
 * Service Layer invoice and returns that invoice's DocEntry. Each test starts from fresh mocks
 * built in Setup, adds lines to the shared document, stubs only the calls its branch needs, and
 * then checks the returned DocEntry and which collaborators were or were not called. Together the
 * cases show the order the service follows. It checks credentials before building the document.
 * When the setting asks, it resolves order-based lines through the repository and then the
 * integration key. Only when neither applies does it add the invoice and confirm that it exists.
 */
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using ContractOne.Domain.ServiceLayer.Documents.Services;
using ContractOne.Domain.ServiceLayer.Exceptions;
using ContractOne.Domain.ServiceLayer.Interfaces;
using ContractOne.Domain.ServiceLayer.Paths.Enums;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings.Dtos;
using IDocumentService = ContractOne.Domain.ServiceLayer.Interfaces.IDocumentService;
using Document = ContractOne.Domain.ServiceLayer.Documents.Entities.Document;
using DocumentLine = ContractOne.Domain.ServiceLayer.Documents.Entities.DocumentLine;
using IDocumentRepository = ContractOne.Domain.Sbo.Documents.IDocumentRepository;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;

[TestFixture]
public class BillingInvoiceSlServiceTests
{
  /// <summary>
  /// The marketing document's integration key and the lookup stub's expected key both use this
  /// value, so they must stay equal for that stub to match.
  /// </summary>
  private const int ChaveIntegracao = 900;

  /// <summary>
  /// Uses the temp folder so the payload storage config points at a directory that exists on any
  /// machine running the tests.
  /// </summary>
  private static readonly string PastaPayload = Path.GetTempPath();

  /// <summary>
  /// Setup rebuilds these mocks and fixture objects before every test, so a test that adds lines or
  /// switches the setting does not affect the next one.
  /// </summary>
  private Mock<IDocumentRepository> _documentRepositoryMock = null!;
  private Mock<IDocumentService> _documentServiceMock = null!;
  private Mock<IServiceLayerDocumentBuilder> _serviceLayerDocumentBuilderMock = null!;
  private Mock<IBillingInstallmentBillingHistService>
    _billingInstallmentBillingHistServiceMock = null!;

  private Mock<IBillingInstallmentPayloadStorageService> _billingInstallmentPayloadStorageServiceMock = null!;

  private MarketingDocument _marketingDocument = null!;
  private Document _document = null!;
  private Billing _billing = null!;
  private Setting _setting = null!;
  private PayloadStorageConfig _payloadStorageConfig = null!;
  private ServiceLayerUserCredentials _credentials = null!;

  [SetUp]
  public void Setup()
  {
    _documentRepositoryMock = new Mock<IDocumentRepository>();
    _documentServiceMock = new Mock<IDocumentService>();
    _serviceLayerDocumentBuilderMock = new Mock<IServiceLayerDocumentBuilder>();
    _billingInstallmentBillingHistServiceMock =
      new Mock<IBillingInstallmentBillingHistService>();
    _billingInstallmentPayloadStorageServiceMock = new Mock<IBillingInstallmentPayloadStorageService>();

    _marketingDocument = new MarketingDocument
    {
      BoObjectTypesEnum = eDocObjectType.dot_Invoice,
      U_C1_IntegrationKey = ChaveIntegracao
    };

    _document = new Document
    {
      CardCode = "C001",
      DocumentLines = new List<DocumentLine>()
    };

    _billing = new Billing { Id = 33 };
    _setting = new Setting { CheckIfExistInvoiceWhenBill = true };
    _payloadStorageConfig = new PayloadStorageConfig(true, PastaPayload, true);
    _credentials = new ServiceLayerUserCredentials("user", "pwd");

    // The builder returns the shared _document only for this exact marketing document and the
    // invoice path, so lines a test adds to _document are what the service sees. A plain Mock is
    // loose, so other arguments get null.
    _serviceLayerDocumentBuilderMock
      .Setup(s => s.CreateDocument(_marketingDocument, ServiceLayerPathEntities.Invoices))
      .Returns(_document);
  }

  /// <summary>
  /// Passes the mocks' objects in constructor order. Stubs added before or after this call still
  /// apply, because the service holds the same mock objects.
  /// </summary>
  private BillingInvoiceSlService CriaSut()
  {
    return new BillingInvoiceSlService(
      _documentRepositoryMock.Object,
      _documentServiceMock.Object,
      _serviceLayerDocumentBuilderMock.Object,
      _billingInstallmentBillingHistServiceMock.Object,
      _billingInstallmentPayloadStorageServiceMock.Object);
  }

  /// <summary>
  /// Stubs the add path. Adding _document with _credentials returns a Document carrying docEntry,
  /// and the invoice existence check for that same docEntry returns documentoExiste. Both stubs
  /// match only the fixture's own credentials and document, so any other instances get Moq's
  /// defaults instead.
  /// </summary>
  private void ConfiguraInclusao(int docEntry, bool documentoExiste)
  {
    _documentServiceMock
      .Setup(s => s.AddDocumentAsync(_credentials, _document))
      .ReturnsAsync(new Document { DocEntry = docEntry });

    _documentServiceMock
      .Setup(s => s.DocumentExistAsync(_credentials, ServiceLayerPathEntities.Invoices, docEntry))
      .ReturnsAsync(documentoExiste);
  }

  [Test]
  public void SaveSapDocument_DeveLancarExcecao_QuandoUsuarioDaServiceLayerNaoForInformado()
  {
    // An empty user name is enough to raise the exception even with a password set. The Verify
    // below shows the exception comes before the builder is ever called.
    var credenciais = new ServiceLayerUserCredentials(string.Empty, "pwd");
    var sut = CriaSut();

    var resultado = Assert.ThrowsAsync<ServiceLayerUserNameNotProvidedException>(() =>
      sut.SaveSapDocument(_marketingDocument, _billing, _payloadStorageConfig, credenciais, _setting));

    // Compares against a fresh instance's message, so the test keeps passing whatever text the
    // exception defines.
    Assert.That(resultado.Message, Is.EqualTo(new ServiceLayerUserNameNotProvidedException().Message));
    _serviceLayerDocumentBuilderMock.Verify(s => s.CreateDocument(It.IsAny<IMarketingDocument>(), It.IsAny<ServiceLayerPathEntities>()), Times.Never);
  }

  [Test]
  public async Task SaveSapDocument_DeveRetornarNotaDoPedido_QuandoPedidoJaPossuirNotaEConfiguracaoVerificarExistencia()
  {
    // Only base entry 12 has a repository stub, and any other entry gets the loose default of 0.
    // So the line with 0 finds no invoice, and 444 can only come from the line based on order 12.
    _document.DocumentLines.Add(new DocumentLine { BaseEntry = 0 });
    _document.DocumentLines.Add(new DocumentLine { BaseEntry = 12 });

    _documentRepositoryMock
      .Setup(r => r.GetDocEntryInvoice(12))
      .Returns(444);

    var sut = CriaSut();

    var resultado = await sut.SaveSapDocument(_marketingDocument, _billing, _payloadStorageConfig, _credentials, _setting);

    // An invoice already linked to the order is returned as is, so neither the integration-key
    // lookup nor the add runs.
    Assert.That(resultado, Is.EqualTo(444));
    _documentServiceMock.Verify(
      s => s.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(It.IsAny<ServiceLayerUserCredentials>(), It.IsAny<ServiceLayerPathEntities>(), It.IsAny<int>(), It.IsAny<DocumentSboTypeEnum>()),
      Times.Never);
    _documentServiceMock.Verify(
      s => s.AddDocumentAsync(It.IsAny<ServiceLayerUserCredentials>(), It.IsAny<Document>()),
      Times.Never);
  }

  [Test]
  public async Task SaveSapDocument_DeveConsultarPelaChaveDeIntegracao_QuandoPedidoNaoPossuirNota()
  {
    _document.DocumentLines.Add(new DocumentLine { BaseEntry = 12 });

    // Returning 0 means order 12 has no invoice yet, which sends the service on to the
    // integration-key lookup.
    _documentRepositoryMock
      .Setup(r => r.GetDocEntryInvoice(12))
      .Returns(0);

    // The lookup must use the invoice path, the integration key and the invoice integration type
    // the billing's invoices carry (8); any other argument misses this setup and the expected 888
    // is not returned.
    _documentServiceMock
      .Setup(s => s.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(_credentials, ServiceLayerPathEntities.Invoices, ChaveIntegracao, DocumentSboTypeEnum.Invoice))
      .ReturnsAsync(888);

    var sut = CriaSut();

    var resultado = await sut.SaveSapDocument(_marketingDocument, _billing, _payloadStorageConfig, _credentials, _setting);

    Assert.That(resultado, Is.EqualTo(888));
    // The repository is still consulted exactly once before the fallback. No invoice is added
    // because the lookup already found 888.
    _documentRepositoryMock.Verify(r => r.GetDocEntryInvoice(12), Times.Once);
    _documentServiceMock.Verify(
      s => s.AddDocumentAsync(It.IsAny<ServiceLayerUserCredentials>(), It.IsAny<Document>()),
      Times.Never);
  }

  [Test]
  public async Task SaveSapDocument_NaoDeveConsultarNotaDoPedido_QuandoConfiguracaoNaoVerificarExistencia()
  {
    // With the check switched off, the line's base entry is ignored and the service goes straight
    // to adding, so 101 comes from the stubbed add.
    _setting.CheckIfExistInvoiceWhenBill = false;
    _document.DocumentLines.Add(new DocumentLine { BaseEntry = 12 });

    ConfiguraInclusao(101, true);

    var sut = CriaSut();

    var resultado = await sut.SaveSapDocument(_marketingDocument, _billing, _payloadStorageConfig, _credentials, _setting);

    Assert.That(resultado, Is.EqualTo(101));
    _documentRepositoryMock.Verify(r => r.GetDocEntryInvoice(It.IsAny<int>()), Times.Never);
  }

  [Test]
  public async Task SaveSapDocument_DeveIncluirNota_QuandoDocumentoNaoPossuirLinhasBaseadasEmPedido()
  {
    // A null BaseEntry marks a line that is not based on an order. Even with the setting on, the
    // service skips both the repository and the integration-key lookup and adds the invoice.
    _document.DocumentLines.Add(new DocumentLine { BaseEntry = null });
    ConfiguraInclusao(101, true);

    var sut = CriaSut();

    var invoiceDocEntry = await sut.SaveSapDocument(_marketingDocument, _billing, _payloadStorageConfig, _credentials, _setting);

    Assert.That(invoiceDocEntry, Is.EqualTo(101));
    _documentServiceMock.Verify(
      s => s.AddDocumentAsync(_credentials, _document),
      Times.Once);
    _serviceLayerDocumentBuilderMock.Verify(
      s => s.CreateDocument(_marketingDocument, ServiceLayerPathEntities.Invoices),
      Times.Once);
    _documentRepositoryMock.Verify(r => r.GetDocEntryInvoice(It.IsAny<int>()), Times.Never);
    _documentServiceMock.Verify(
      s => s.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(It.IsAny<ServiceLayerUserCredentials>(), It.IsAny<ServiceLayerPathEntities>(), It.IsAny<int>(), It.IsAny<DocumentSboTypeEnum>()),
      Times.Never);
    // After the add, the returned DocEntry is checked for existence once; the billing history
    // records failures only, so none is written.
    _documentServiceMock.Verify(
      s => s.DocumentExistAsync(_credentials, ServiceLayerPathEntities.Invoices, invoiceDocEntry),
      Times.Once);
    _billingInstallmentBillingHistServiceMock.Verify(
      h => h.SaveHist(It.IsAny<SaveBillingHistContext>()),
      Times.Never);
  }
}
