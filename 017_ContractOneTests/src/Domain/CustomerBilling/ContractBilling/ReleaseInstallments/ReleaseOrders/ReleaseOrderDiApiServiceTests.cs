/*
 * Checks SaveDocumentAndUpdateMeasurementApportionment for an apportionment that already points to
 * a sales order. The service is built from loose Moq mocks, one for each dependency, and the test
 * expects an Approved result with DocEntry 0. It also verifies that the document service's
 * STA-thread check still runs once on this path.
 */
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.TransactionNotifications;
using Moq;
using NUnit.Framework;
using IMarketingDocument = ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocument;
using IMarketingDocumentService = ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocumentService;
using MarketershipDocument = ContractOne.Common.Sbo.MarketingDocuments.MarketingDocument;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

[TestFixture]
public class ReleaseOrderDiApiServiceTests
{
    [Test]
    public void SaveDocumentAndUpdateMeasurementApportionment_DeveRetornarAprovadoSemEnviarPedido_QuandoRateioJaPossuirSalesOrder()
    {
        var documentService = new Mock<IDocumentService>();
        // Loose mocks return default values for any unset member; only the document service mock
        // is kept in a variable, so its calls can be verified afterwards.
        var service = new ReleaseOrderDiApiService(
            new Mock<ISboDiService>().Object,
            new Mock<IConnectedUser>().Object,
            documentService.Object,
            new Mock<ITransactionControl>().Object,
            new Mock<IConnectedSapCompany>().Object,
            new Mock<IMarketingDocumentService>().Object,
            new Mock<IBillingInstallmentPayloadStorageService>().Object,
            new Mock<IMeasurementApportionmentHistPersistenceService>().Object);
        var document = new MarketershipDocument { BoObjectTypesEnum = eDocObjectType.Ordr };
        // Both payload-storage flags are false and the string argument is empty.
        var payloadConfig = new PayloadStorageConfig(false, string.Empty, false);
        // A non-zero SalesOrderDocEntry marks the apportionment as already having a sales order,
        // which is the case the test name describes as returning approval without sending an
        // order.
        var apportionment = new ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionment { SalesOrderDocEntry = 123 };

        IProcessAuthorizationAlternativeReturn resultado = service.SaveDocumentAndUpdateMeasurementApportionment((IMarketingDocument)document, payloadConfig, apportionment);

        Assert.That(resultado.PreInvoiceStatusEnum, Is.EqualTo(PreInvoiceStatusEnum.Approved));
        // DocEntry 0 means the result carries no newly created document.
        Assert.That(resultado.DocEntry, Is.EqualTo(0));
        // EnsureSTAThread is expected exactly once even though no order is sent, so the thread
        // check runs on this path as well.
        documentService.Verify(s => s.EnsureSTAThread(), Times.Once);
    }
}
