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

    /// <summary>
    /// Fresh mocks for each test; the company and the order are plain mocked DI API objects.
    /// </summary>
    [SetUp]
    public void Setup()
    {
        _sboService = new Mock<ISboDiService>();
        _transaction = new Mock<ITransactionControl>();
        _documents = new Mock<IDocumentService>();
        _connectedCompany = new Mock<IConnectedSapCompany>().Object;
        _connectedUser = new Mock<IConnectedUser>().Object;
        _company = new Mock<ICompany>().Object;
        _order = new Mock<IDocuments>().Object;
        _transaction.Setup(c => c.Company<ICompany>(_connectedCompany, _connectedUser, false)).Returns(_company);
    }

    private DiApiContractSapOrderCanceler CreateSut() =>
        new DiApiContractSapOrderCanceler(_sboService.Object, _transaction.Object, _connectedCompany, _connectedUser, _documents.Object);

    // Contrato de thread do SboDiService: toda execução DI API roda na thread que chama o serviço.
    // Por isso o teste valida a thread dentro de cada chamada DI API (CreateDocument/GetByKey/CancelDocument/ReleaseComObject).
    [TestCase(SapOrderType.Sales, BoObjectTypes.oOrders)]
    [TestCase(SapOrderType.Purchase, BoObjectTypes.oPurchaseOrders)]
    public async Task DeveCancelarTipoCorretoNaThreadChamadoraELiberarDocumento(SapOrderType type, BoObjectTypes objectType)
    {
        // The thread id is captured before the first await so each mock callback can assert that
        // DI API calls run on the calling thread rather than a pool thread.
        var threadId = Environment.CurrentManagedThreadId;

        // Both order types are stubbed so a wrong type mapping still returns an order and is
        // caught by the Verify on objectType, not by a null failure.
        foreach (var orderType in new[] { BoObjectTypes.oOrders, BoObjectTypes.oPurchaseOrders })
            _sboService.Setup(c => c.CreateDocument(_company, orderType))
                .Returns(() =>
                {
                    Assert.That(Environment.CurrentManagedThreadId, Is.EqualTo(threadId));
                    return _order;
                });
        // The canceler looks the order up by its number 123, and the DI API object it fills is
        // what must be cancelled and released.
        _sboService.Setup(c => c.GetByKey(_order, 123, It.IsAny<string>()))
            .Returns(() =>
            {
                Assert.That(Environment.CurrentManagedThreadId, Is.EqualTo(threadId));
                return true;
            });
        _sboService.Setup(c => c.CancelDocument(_company, It.IsAny<IDocuments>(), It.IsAny<string>()))
            .Callback(() =>
            {
                Assert.That(Environment.CurrentManagedThreadId, Is.EqualTo(threadId));
            });
        _documents.Setup(c => c.ReleaseComObject(It.IsAny<object>()))
            .Callback(() =>
            {
                Assert.That(Environment.CurrentManagedThreadId, Is.EqualTo(threadId));
            });

        await CreateSut().EnsureOrderCanceledAsync(null, type, 123);

        // The company is taken without opening a transaction: the transaction, if any, is the
        // caller's.
        _transaction.Verify(c => c.Company<ICompany>(_connectedCompany, _connectedUser, false), Times.Once);
        _sboService.Verify(c => c.CreateDocument(_company, objectType), Times.Once);
        _sboService.Verify(c => c.CancelDocument(_company, _order, It.IsAny<string>()), Times.Once);
        _documents.Verify(c => c.ReleaseComObject(_order), Times.Once);
    }
}
