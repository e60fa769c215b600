/*
 * Checks that the DI API purchase order service reuses a purchase order already in the SAP company
 * for a measurement. Reuse here means it adds no new document but still releases the DI document
 * object. A helper stubs the existing-document lookup, which is keyed by purchase order type, the
 * measurement id as integration key, and the pre-provision document type. The test feeds it a
 * found entry and checks the return value and both side effects.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Provisions.InstallmentProvisions.Releases;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Settings.Dtos;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Provisions.InstallmentProvisions.Releases;

[TestFixture]
public class InstallmentProvisionOrderDiApiServiceTests
{
    /// <summary>
    /// Integration key the lookup is matched on, so an order has to carry 500 for the stubbed
    /// lookup to apply.
    /// </summary>
    private const int MedicaoId = 500;
    private const int PedidoCriado = 72;
    private const int PedidoExistente = 31;
    private const string Xml = "<BOM />";

    private Mock<ISboDiService> _sboDiServiceMock;
    private Mock<IConnectedUser> _connectedUserMock;
    private Mock<IDocumentService> _documentServiceMock;
    private Mock<ITransactionControl> _transactionControlMock;
    private Mock<IConnectedSapCompany> _connectedSapCompanyMock;
    private Mock<IMarketingDocumentService> _marketingDocumentServiceMock;
    private Mock<IBillingInstallmentPayloadStorageService> _payloadStorageServiceMock;
    private InstallmentProvisionOrderDiApiService _sut;
    private SAPbobsCOM.ICompany _empresa;
    private SAPbobsCOM.IDocuments _documentoDi;
    private MarketingDocument _pedido;
    private PayloadStorageConfig _payloadConfig;

    /// <summary>
    /// Here the lookup is stubbed with Returns, not ReturnsAsync, so the service reads this lookup
    /// as a plain int.
    /// </summary>
    private void ConfiguraPedidoExistente(int docEntry)
        => _documentServiceMock
            .Setup(s => s.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(
                ContractOne.Common.Sbo.Documents.eDocObjectType.OC,
                MedicaoId,
                DocumentSboTypeEnum.PreProvision))
            .Returns(docEntry);

    [Test]
    public void AddPurchaseOrder_DeveRetornarPedidoExistente_QuandoMedicaoJaTiverPedidoNoSap()
    {
        ConfiguraPedidoExistente(PedidoExistente);

        var result = _sut.AddPurchaseOrder(_pedido, _payloadConfig);

        Assert.That(result, Is.EqualTo(PedidoExistente));
        // AddDocument must not run for any company, document or string argument once an order is
        // found.
        _sboDiServiceMock.Verify(
            s => s.AddDocument(
                It.IsAny<SAPbobsCOM.ICompany>(),
                It.IsAny<SAPbobsCOM.IDocuments>(),
                It.IsAny<string>()),
            Times.Never);
        // The DI document object is still released once on the early-return path, so the early
        // return does not leave the COM object held.
        _documentServiceMock.Verify(s => s.ReleaseComObject(_documentoDi), Times.Once);
    }
}
