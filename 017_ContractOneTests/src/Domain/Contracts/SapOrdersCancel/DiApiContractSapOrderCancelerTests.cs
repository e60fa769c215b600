using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.SapOrdersCancel;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.SboDiApi;
using Moq;
using NUnit.Framework;
using SAPbobsCOM;

namespace ContractOne.Tests.Domain.Contracts.SapOrdersCancel;

[TestFixture]
public class DiApiContractSapOrderCancelerTests
{
    private Mock<ISboDiService> _sboService;
    private Mock<ITransactionControl> _transaction;
    private Mock<IDocumentService> _documents;
    private IConnectedSapCompany _connectedCompany;
    private IConnectedUser _connectedUser;
    private ICompany _company;
    private IDocuments _order;

    private DiApiContractSapOrderCanceler CreateSut() =>
        new DiApiContractSapOrderCanceler(_sboService.Object, _transaction.Object, _connectedCompany, _connectedUser, _documents.Object);

    // Contrato de thread do SboDiService: toda execução DI API roda na thread que chama o serviço.
    // Por isso o teste valida a thread fora do cancelador com GetOrder/Cancel/Release/StopTransaction.
    [TestCase(SapOrderType.Sales, BoObjectTypes.oOrders)]
    [TestCase(SapOrderType.Purchase, BoObjectTypes.oPurchaseOrders)]
    public async Task DeveCancelarTipoCorretoNaThreadChamadoraELiberarDocumento(SapOrderType type, BoObjectTypes objectType)
    {
        // The thread id is captured before the first await so each mock callback can assert that
        // DI API calls run on the calling thread rather than a pool thread.
        var threadId = Environment.CurrentManagedThreadId;

        // Both order types are stubbed so a wrong type mapping still returns an order and is
        // caught by the Verify on objectType, not by a null failure.
        _sboService.Setup(c => c.GetOrder<IDocuments>(BoObjectTypes.oOrders))
            .Returns(() =>
            {
                Assert.That(Environment.CurrentManagedThreadId, Is.EqualTo(threadId));
                return _order;
            });
        _sboService.Setup(c => c.GetOrder<IDocuments>(BoObjectTypes.oPurchaseOrders))
            .Returns(() =>
            {
                Assert.That(Environment.CurrentManagedThreadId, Is.EqualTo(threadId));
                return _order;
            });
        _sboService.Setup(c => c.Cancel(It.IsAny<IDocuments>()))
            .Callback(() =>
            {
                Assert.That(Environment.CurrentManagedThreadId, Is.EqualTo(threadId));
            });
        _sboService.Setup(c => c.Release(It.IsAny<object>()))
            .Callback(() =>
            {
                Assert.That(Environment.CurrentManagedThreadId, Is.EqualTo(threadId));
            });
        _sboService.Setup(c => c.StopTransaction())
            .Callback(() =>
            {
                Assert.That(Environment.CurrentManagedThreadId, Is.EqualTo(threadId));
            });

        // The canceler looks up the order by number 123 through the document service, and the DI
        // API object it returns is what must be cancelled and released.
        _documents.Setup(c => c.BuscarPorNumeroInstanciaSingle(123, It.IsAny<bool>()))
            .Returns(_order);

        await CreateSut().EnsureOrderCanceledAsync(null, type, 123);

        // Never starting a transaction while probing TransactionActive four times pins the
        // canceler to an externally owned transaction; changing the count of checks breaks this
        // test.
        _sboService.Verify(c => c.StartTransaction(), Times.Never);
        _sboService.Verify(c => c.TransactionActive(), Times.Exactly(4));
        _sboService.Verify(c => c.GetOrder<IDocuments>(objectType), Times.Once);
        _sboService.Verify(c => c.Cancel(_order), Times.Once);
        _sboService.Verify(c => c.Release(_order), Times.Once);
        _sboService.Verify(c => c.StopTransaction(), Times.Once);
    }
}
