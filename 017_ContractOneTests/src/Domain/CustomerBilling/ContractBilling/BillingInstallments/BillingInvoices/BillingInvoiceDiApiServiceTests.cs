/*
 * Tests that saving a SAP marketing document stores its XML payload and records a billing history
 * entry, and that a failure while generating the XML BOM is caught and recorded as an error
 * history instead of being thrown. CriaSut builds the service from the fixture's mocks. Each test
 * stubs the payload storage or the DI service, then calls SaveSapDocument with the shared
 * marketing document, billing, storage config and setting. It then verifies what reached the
 * storage and history mocks. On success the id returned by SavePayload must reappear in the
 * history context, while on failure SavePayload is never called.
 */
using System;
using System.IO;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Infra;
using Moq;
using NUnit.Framework;
using SAPbobsCOM;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;

[TestFixture]
public class BillingInvoiceDiApiServiceTests
{
    /// <summary>
    /// Integration key expected at the end of the payload file name and, as a string, in the
    /// history's ChaveIntegracaoSap.
    /// </summary>
    private const int ChaveIntegracao = 900;
    /// <summary>
    /// XML content the success test expects the stored payload to carry.
    /// </summary>
    private const string PayloadXml = "<BOM />";
    /// <summary>
    /// Collaborator mocks handed to the service by CriaSut; each test reads or stubs them after
    /// construction.
    /// </summary>
    private Mock<ISboDiService> _sboDiServiceMock;
    private Mock<IConnectedUser> _connectedUserMock;
    private Mock<IDocumentService> _documentServiceMock;
    private Mock<ITransactionControl> _transactionControlMock;
    private Mock<IConnectedSapCompany> _connectedSapCompanyMock;
    private Mock<IMarketingDocumentService> _marketingDocumentServiceMock;
    private Mock<IBillingInstallmentBillingHistService> _billingInstallmentBillingHistServiceMock;
    private Mock<IBillingInstallmentPayloadStorageService> _billingInstallmentPayloadStorageServiceMock;

    /// <summary>
    /// Objects passed straight into SaveSapDocument; assertions compare them by reference, so the
    /// service must forward the same instances.
    /// </summary>
    ICompany _company;
    IDocuments _document;
    MarketingDocument _marketingDocument;
    Billing _billing;
    ContractOne.Domain.Settings.Setting _setting;
    PayloadStorageConfig _payloadStorageConfig;

    /// <summary>
    /// Base folder for the expected payload path; the assertion rebuilds the full path with
    /// Path.Combine, so the service must produce exactly the same string.
    /// </summary>
    private static readonly string PastaPayload = Path.GetTempPath();

    /// <summary>
    /// Cria a instância do serviço SAP DI API para garantir sempre a mesma configuração nos testes.
    /// </summary>
    private BillingInvoiceDiApiService CriaSut()
    {
        // Argument order must match the service constructor; swapping two mocks of different
        // interfaces would not compile, which keeps the wiring explicit.
        return new BillingInvoiceDiApiService(_sboDiServiceMock.Object,
                                              _connectedUserMock.Object,
                                              _documentServiceMock.Object,
                                              _transactionControlMock.Object,
                                              _connectedSapCompanyMock.Object,
                                              _marketingDocumentServiceMock.Object,
                                              _billingInstallmentBillingHistServiceMock.Object,
                                              _billingInstallmentPayloadStorageServiceMock.Object);
    }

    /// <summary>
    /// Valida que o método SaveSapDocument persiste no histórico o payload XML e o documento SAP em caso de sucesso na geração.
    /// </summary>
    [Test]
    public void SaveSapDocument_DevePersistirPayloadEHistoricoPorSucesso_QuandoFaturamentoDocumentoPreenchido()
    {
        var sut = CriaSut();
        // Returning a distinct id from SavePayload lets the history assertion prove that storage's
        // result is what reaches the history context.
        const int payloadId = 90;
        SaveBillingHistContext historico = null;

        _billingInstallmentPayloadStorageServiceMock.Setup(s => s.SavePayload(It.IsAny<BillingInstallmentPayloadData>())).Returns(payloadId);
        // The callback captures the context so properties not covered by the Verify predicate can
        // be checked after the call.
        _billingInstallmentBillingHistServiceMock.Setup(s => s.Save(It.IsAny<SaveBillingHistContext>()))
                                                 .Callback<SaveBillingHistContext>(c => historico = c);

        Assert.DoesNotThrow(() => sut.SaveSapDocument(_marketingDocument, _billing, _payloadStorageConfig, _setting));

        // With key 900 the expected file is "250-03-03-900 (1).xml" inside the temp folder.
        _billingInstallmentPayloadStorageServiceMock.Verify(s => s.SavePayload(It.Is<BillingInstallmentPayloadData>(p => p.PayloadSap == PayloadXml &&
                                                                                                                         p.CaminhoPayloadXml == Path.Combine(PastaPayload, $"250-03-03-{ChaveIntegracao} (1).xml") &&
                                                                                                                         p.MarketingDocument == _marketingDocument)), Times.Once);
        _billingInstallmentBillingHistServiceMock.Verify(s => s.Save(It.Is<SaveBillingHistContext>(c => c.Billing == _billing &&
                                                                                                      c.PayloadId == payloadId &&
                                                                                                      c.DocEntry == 38172 &&
                                                                                                      c.Setting == _setting &&
                                                                                                      c.ChaveIntegracaoSap == ChaveIntegracao.ToString())), Times.Once);

        // Success means no exception in the history, a compressed payload flagged as generated and
        // no integration-document flag set.
        Assert.That(historico, Is.Not.Null);
        Assert.That(historico.CompanySourceCredentialDto, Is.Not.Null);
        Assert.That(historico.ErroException, Is.Null);
        Assert.That(historico.SalvarDocumentoSapIntegracao, Is.Null);
        Assert.That(historico.PayloadCompactadoGerado, Is.True);
    }

    /// <summary>
    /// Valida que o método SaveSapDocument registra o histórico de erro quando a geração do payload falha.
    /// A exceção do SAP deve ser capturada internamente, gravada no histórico e não propagada.
    /// </summary>
    [Test]
    public void SaveSapDocument_DeveRegistrarHistoricoDeErro_QuandoGeracaoPayloadFalhar()
    {
        var sut = CriaSut();
        const string mensagemExcecao = "Falha ao compactar documento SAP";

        // The stub only fires when the service passes 15 and ds_GZip; any other arguments would
        // skip the throw and the verify below would fail.
        _sboDiServiceMock.Setup(s => s.GenerateXmlBom(It.IsAny<ICompany>(), 15, It.IsAny<string>(), BoDataServices.ds_GZip)).Throws(new Exception(mensagemExcecao));

        // The thrown exception must be absorbed by the service, not surface to the caller.
        Assert.DoesNotThrow(() => sut.SaveSapDocument(_marketingDocument, _billing, _payloadStorageConfig, _setting));

        _sboDiServiceMock.Verify(s => s.GenerateXmlBom(It.IsAny<ICompany>(), 15, It.IsAny<string>(), BoDataServices.ds_GZip), Times.Once);
        // No payload is stored when the BOM could not be generated.
        _billingInstallmentPayloadStorageServiceMock.Verify(s => s.SavePayload(It.IsAny<BillingInstallmentPayloadData>()), Times.Never);
        // The error history carries the original message, an empty XML string, a null path and
        // both flags false, so a failed attempt is distinguishable from a successful one.
        _billingInstallmentBillingHistServiceMock.Verify(s => s.Save(It.Is<SaveBillingHistContext>(c => c.ErroException != null &&
                                                                                                      c.ErroException.Message == mensagemExcecao &&
                                                                                                      c.SalvarDocumentoSapIntegracao == false &&
                                                                                                      c.CaminhoPayload == null &&
                                                                                                      c.PayloadXml == string.Empty &&
                                                                                                      c.PayloadCompactadoGerado == false)), Times.Once);
    }
}
