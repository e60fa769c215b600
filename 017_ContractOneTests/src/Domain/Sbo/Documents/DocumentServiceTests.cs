/*
 * Unit tests for DocumentService. Before every test, Setup builds a new service from fifteen new
 * Moq mocks, so setups and recorded calls never carry from one test to the next. Each test sets
 * return values on only the mocks it needs, calls one service member, then checks the result or
 * verifies which mock calls happened. Tests that depend on the COM apartment run their body on a
 * worker thread whose apartment state they set, join that thread, and then assert on what the
 * worker recorded. The ReleaseComObject tests replace the service's IsComObjectFunc and
 * ReleaseComObjectAction hooks to stand in for COM objects and COM errors.
 */
using Moq;
using NUnit.Framework;
using SAPbobsCOM;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.ApprovalTemplates;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.TransactionNotifications.ProcessAuthorizationAlternatives;
using ContractOne.Domain.Sbo;
using System.Runtime.InteropServices;
using ContractOne.Domain.Helpers.FileHelpers;
using Document = ContractOne.Domain.Sbo.Documents.Document;

namespace ContractOne.Tests.Domain.Sbo.Documents;

/// <summary>
/// Testes unitários para DocumentService
/// </summary>
[TestFixture]
public partial class DocumentServiceTests
{
    /// <summary>
    /// These are loose Moq mocks, so any call a test has not set up returns a default value (0,
    /// false, null or an empty collection) instead of throwing.
    /// </summary>
    private Mock<ILineRepository> _lineRepositoryMock;
    private Mock<IDocumentTaxExtensionRepository> _documentTaxExtensionRepositoryMock;
    private Mock<IDocumentInstallmentRepository> _documentInstallmentRepositoryMock;
    private Mock<IDocumentAdditionalExpensesRepository> _documentAdditionalExpensesRepositoryMock;
    private Mock<IDocumentDownPaymentsToDrawRepository> _documentDownPaymentsToDrawRepositoryMock;
    private Mock<IDocumentReferenceInformationRepository> _documentReferenceInformationRepositoryMock;
    private Mock<IProcessAuthorizationAlternativeRepository> _processAuthorizationAlternativeRepositoryMock;
    private Mock<ITransactionControl> _transactionControlMock;
    private Mock<IConnectedSapCompany> _connectedSapCompanyMock;
    private Mock<IConnectedUser> _connectedUserMock;
    private Mock<IDocumentRepository> _documentRepositoryMock;
    private Mock<IApprovalTemplateSboService> _approvalTemplateSboServiceMock;
    private Mock<IMarketingDocumentService> _marketingDocumentServiceMock;
    private Mock<ISboDiService> _sboDiServiceMock;
    private Mock<IFileHelper> _fileHelperMock;
    /// <summary>
    /// The service under test, built in Setup from the mocks' Object instances.
    /// </summary>
    private DocumentService _sut;

    /// <summary>
    /// NUnit runs this before each test, so every test gets a new service and unconfigured mocks,
    /// including hooks that an earlier test replaced on the previous service.
    /// </summary>
    [SetUp]
    public void Setup()
    {
        _lineRepositoryMock = new Mock<ILineRepository>();
        _documentTaxExtensionRepositoryMock = new Mock<IDocumentTaxExtensionRepository>();
        _documentInstallmentRepositoryMock = new Mock<IDocumentInstallmentRepository>();
        _documentAdditionalExpensesRepositoryMock = new Mock<IDocumentAdditionalExpensesRepository>();
        _documentDownPaymentsToDrawRepositoryMock = new Mock<IDocumentDownPaymentsToDrawRepository>();
        _documentReferenceInformationRepositoryMock = new Mock<IDocumentReferenceInformationRepository>();
        _processAuthorizationAlternativeRepositoryMock = new Mock<IProcessAuthorizationAlternativeRepository>();
        _transactionControlMock = new Mock<ITransactionControl>();
        _connectedSapCompanyMock = new Mock<IConnectedSapCompany>();
        _connectedUserMock = new Mock<IConnectedUser>();
        _documentRepositoryMock = new Mock<IDocumentRepository>();
        _approvalTemplateSboServiceMock = new Mock<IApprovalTemplateSboService>();
        _marketingDocumentServiceMock = new Mock<IMarketingDocumentService>();
        _sboDiServiceMock = new Mock<ISboDiService>();
        _fileHelperMock = new Mock<IFileHelper>();

        // Arguments must follow the constructor's parameter order. Each argument has a different
        // interface type, so a misordered argument fails to compile rather than being wired to the
        // wrong dependency.
        _sut = new DocumentService(
            _lineRepositoryMock.Object,
            _documentTaxExtensionRepositoryMock.Object,
            _documentInstallmentRepositoryMock.Object,
            _documentAdditionalExpensesRepositoryMock.Object,
            _documentDownPaymentsToDrawRepositoryMock.Object,
            _documentReferenceInformationRepositoryMock.Object,
            _processAuthorizationAlternativeRepositoryMock.Object,
            _transactionControlMock.Object,
            _connectedSapCompanyMock.Object,
            _connectedUserMock.Object,
            _documentRepositoryMock.Object,
            _approvalTemplateSboServiceMock.Object,
            _marketingDocumentServiceMock.Object,
            _sboDiServiceMock.Object,
            _fileHelperMock.Object);
    }

    /// <summary>
    /// With CheckIfExistInvoiceWhenBill on and the repository finding invoice 456 for base entry
    /// 123, AddInvoice is expected to return 456 and add nothing through the DI service.
    /// </summary>
    [Test]
    public void AddInvoice_DeveRetornarDocEntryExistente_QuandoCheckIfExistInvoiceForTrueEDocEntryEstiverNoBanco()
    {
        // Arrange
        var companyMock = new Mock<ICompany>();
        var documentMock = new Mock<IDocuments>();
        var lineMock = new Mock<Document_Lines>();
        
        // BaseEntry 123 is the key the service should pass to GetDocEntryInvoice, which links the
        // line to the repository setup below.
        lineMock.Setup(l => l.BaseEntry).Returns(123);
        documentMock.Setup(d => d.Lines).Returns(lineMock.Object);

        var setting = new Setting
        {
            CheckIfExistInvoiceWhenBill = true
        };

        // A nonzero result here means an invoice already exists. The next test returns 0 to mean
        // none was found.
        _documentRepositoryMock.Setup(r => r.GetDocEntryInvoice(123)).Returns(456);

        // Act
        var result = _sut.AddInvoice(companyMock.Object, documentMock.Object, setting);

        // Assert
        Assert.That(result, Is.EqualTo(456));
        // It.IsAny matchers with Times.Never prove that no add happened with any arguments, not
        // only with the arranged ones.
        _sboDiServiceMock.Verify(s => s.AddDocument(It.IsAny<ICompany>(), It.IsAny<IDocuments>(), It.IsAny<string>()), Times.Never);
    }

    /// <summary>
    /// When the repository returns 0 for base entry 123, AddInvoice is expected to add the document
    /// and return the DocEntry that the DI service gives back.
    /// </summary>
    [Test]
    public void AddInvoice_DeveChamarAddDocumentNoSboDiService_QuandoInvoiceNaoExistirNoBanco()
    {
        // Arrange
        var companyMock = new Mock<ICompany>();
        var documentMock = new Mock<IDocuments>();
        var lineMock = new Mock<Document_Lines>();
        
        lineMock.Setup(l => l.BaseEntry).Returns(123);
        documentMock.Setup(d => d.Lines).Returns(lineMock.Object);

        var setting = new Setting
        {
            CheckIfExistInvoiceWhenBill = true
        };

        _documentRepositoryMock.Setup(r => r.GetDocEntryInvoice(123)).Returns(0);
        // This setup matches only these exact company and document instances with an empty third
        // argument. Any other arguments would get the loose default 0, and the assert for 789
        // would fail.
        _sboDiServiceMock
            .Setup(s => s.AddDocument(companyMock.Object, documentMock.Object, ""))
            .Returns(789);

        // Act
        var result = _sut.AddInvoice(companyMock.Object, documentMock.Object, setting);

        // Assert
        Assert.That(result, Is.EqualTo(789));
        _sboDiServiceMock.Verify(s => s.AddDocument(companyMock.Object, documentMock.Object, ""), Times.Once);
    }

    // STA threads exist only on Windows (Thread.SetApartmentState throws elsewhere)
    [Test, Platform("Win")]
    public void SaveDocumentWhitoutProcessAuthorization_DeveAdicionarDocumentoEVerificarPersistencia_QuandoInvocado()
    {
        // The real test body runs on this worker thread. Its apartment state has to be set before
        // Start, because it cannot be changed once the thread is running.
        var thread = new Thread(RunSaveDocumentWhitoutProcessAuthorizationOnSta);
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        // Join blocks until the worker ends, so _staFailure holds its final value before the
        // assert reads it.
        thread.Join();
        // A failed NUnit assertion inside the worker throws, and the worker's catch stores it, so
        // null means every check in the body passed.
        Assert.That(_staFailure, Is.Null);
    }

    /// <summary>
    /// Holds the exception caught on the STA worker. The worker sets it only in its catch block.
    /// </summary>
    private Exception _staFailure;

    /// <summary>
    /// The save adds the document built from the marketing document's XML and reads it back by
    /// its DocEntry; the result carries that DocEntry, approved.
    /// </summary>
    private void RunSaveDocumentWhitoutProcessAuthorizationOnSta()
    {
        // The catch takes every exception, including NUnit assertion failures, because an
        // exception left on the worker thread would not fail this test.
        try
        {
            var companyMock = new Mock<ICompany>();
            var documentMock = new Mock<IDocuments>();
            var marketingDocumentMock = new Mock<IMarketingDocument>();
            // Invoice is the type the test expects the service to turn into
            // BoObjectTypes.oInvoices, the value used in the CreateDocument setups below.
            marketingDocumentMock.SetupGet(m => m.BoObjectTypesEnum).Returns(eDocObjectType.Invoice);
            _marketingDocumentServiceMock.Setup(m => m.CreateDocumentXmlFile(marketingDocumentMock.Object)).Returns("<xml/>");
            // The third argument false must match what the service passes. Otherwise the mock
            // returns null and no company reaches the DI calls.
            _transactionControlMock.Setup(t => t.Company<ICompany>(_connectedSapCompanyMock.Object, _connectedUserMock.Object, false))
                .Returns(companyMock.Object);
            // The XML overload builds the document to add from the marketing document's XML.
            _sboDiServiceMock.Setup(s => s.CreateDocument(companyMock.Object, BoObjectTypes.oInvoices, "<xml/>")).Returns(documentMock.Object);
            // The two-argument overload returns the same document mock. It is the overload that
            // the VerifyDocumentPersistence tests arrange for reading a document back.
            _sboDiServiceMock.Setup(s => s.CreateDocument(companyMock.Object, BoObjectTypes.oInvoices)).Returns(documentMock.Object);
            // DocEntry 55 from the add is the key expected in the GetByKey read-back and in the
            // result.
            _sboDiServiceMock.Setup(s => s.AddDocument(companyMock.Object, documentMock.Object, "")).Returns(55);
            // True stands for a document that was found by its key after the add.
            _sboDiServiceMock.Setup(s => s.GetByKey(documentMock.Object, 55)).Returns(true);

            var result = _sut.SaveDocumentWhitoutProcessAuthorization(marketingDocumentMock.Object);

            Assert.That(result.DocEntry, Is.EqualTo(55));
            Assert.That(result.PreInvoiceStatusEnum, Is.EqualTo(ContractOne.Domain.Billings.PreInvoiceStatusEnum.Approved));
            // Once proves the saved document was read back exactly one time, using the DocEntry
            // returned by the add.
            _sboDiServiceMock.Verify(s => s.GetByKey(documentMock.Object, 55), Times.Once);
        }
        catch (Exception e)
        {
            // Handed to the test thread, which fails the test if this is not null.
            _staFailure = e;
        }
    }

    /// <summary>
    /// GetByKey is expected to pass the repository's document through for the same key and type.
    /// </summary>
    [Test]
    public void GetByKey_DeveRetornarDocumentoDesejado_QuandoChaveForValida()
    {
        // Arrange
        var doc = new Document { DocEntry = 1 };
        _documentRepositoryMock.Setup(r => r.GetByKey(1, eDocObjectType.Invoice))
            .Returns(doc);

        // Act
        var result = _sut.GetByKey(1, eDocObjectType.Invoice);

        // Assert
        Assert.That(result, Is.EqualTo(doc));
    }

    [Test]
    public void GetDocumentDocEntryByIntegrationKeyAndTypeAsync_DeveRetornarChave_QuandoChaveForValida()
    {
        // Arrange
        _documentRepositoryMock.Setup(r => r.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(eDocObjectType.Invoice, 10, DocumentSboTypeEnum.Invoice))
            .Returns(99);

        // Act
        var result = _sut.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(eDocObjectType.Invoice, 10, DocumentSboTypeEnum.Invoice);

        // Assert
        Assert.That(result, Is.EqualTo(99));
    }

    /// <summary>
    /// FillLines should load lines using the document's own DocEntry and DocObjectTypeEnum as the
    /// repository key.
    /// </summary>
    [Test]
    public void FillLines_DevePreencherLinhasDoDocumento_QuandoInvocado()
    {
        // Arrange
        var doc = new Document { DocEntry = 1, DocObjectTypeEnum = eDocObjectType.Invoice };
        // LineNum 0 lets the test check that the repository's item ends up as the first line.
        var lines = new List<Line> { new Line { LineNum = 0 } };
        _lineRepositoryMock.Setup(r => r.GetByDocEntry(1, eDocObjectType.Invoice))
            .Returns(lines);

        // Act
        _sut.FillLines(doc);

        // Assert
        Assert.That(doc.Lines.Count, Is.EqualTo(1));
        Assert.That(doc.Lines[0].LineNum, Is.EqualTo(0));
    }

    /// <summary>
    /// When the repository finds no tax extension, the document should still get a non-null one.
    /// </summary>
    [Test]
    public void FillTaxExtension_DevePreencherTaxExtensionComNovoObjeto_QuandoObjetoNoRepositorioForNulo()
    {
        // Arrange
        var doc = new Document { DocEntry = 1, DocObjectTypeEnum = eDocObjectType.Invoice };
        // The cast picks Moq's value overload of Returns, which a bare null could not pick.
        _documentTaxExtensionRepositoryMock.Setup(r => r.GetByKey(1, eDocObjectType.Invoice))
            .Returns((DocumentTaxExtension)null);

        // Act
        _sut.FillTaxExtension(doc);

        // Assert
        Assert.That(doc.TaxExtension, Is.Not.Null);
        // DocEntry 0 is the default, which shows the object is newly made and not copied from the
        // document's DocEntry of 1.
        Assert.That(doc.TaxExtension.DocEntry, Is.EqualTo(0));
    }

    [Test]
    public void FillTaxExtension_DevePreencherTaxExtensionExistente_QuandoObjetoNoRepositorioForValido()
    {
        // Arrange
        var doc = new Document { DocEntry = 1, DocObjectTypeEnum = eDocObjectType.Invoice };
        // This test checks that an existing tax extension is assigned as is.
        var tax = new DocumentTaxExtension { DocEntry = 1 };
        _documentTaxExtensionRepositoryMock.Setup(r => r.GetByKey(1, eDocObjectType.Invoice))
            .Returns(tax);

        // Act
        _sut.FillTaxExtension(doc);

        // Assert
        Assert.That(doc.TaxExtension, Is.EqualTo(tax));
    }

    [Test]
    public void FillInstallments_DevePreencherParcelasDoDocumento_QuandoInvocado()
    {
        // Arrange
        var doc = new Document { DocEntry = 1, DocObjectTypeEnum = eDocObjectType.Invoice };
        // A single item, so a count of 1 shows the list came from this repository.
        var installments = new List<DocumentInstallment> { new DocumentInstallment { InstlmntID = 1 } };
        _documentInstallmentRepositoryMock.Setup(r => r.GetByDocEntry(1, eDocObjectType.Invoice))
            .Returns(installments);

        // Act
        _sut.FillInstallments(doc);

        // Assert
        Assert.That(doc.Installments.Count, Is.EqualTo(1));
    }

    [Test]
    public void FillExpenses_DevePreencherDespesasDoDocumento_QuandoInvocado()
    {
        // Arrange
        var doc = new Document { DocEntry = 1, DocObjectTypeEnum = eDocObjectType.Invoice };
        // As with installments, the count of 1 ties the expenses to this repository result.
        var expenses = new List<DocumentAdditionalExpenses> { new DocumentAdditionalExpenses { ExpnsCode = 1 } };
        _documentAdditionalExpensesRepositoryMock.Setup(r => r.GetByDocEntry(1, eDocObjectType.Invoice))
            .Returns(expenses);

        // Act
        _sut.FillExpenses(doc);

        // Assert
        Assert.That(doc.Expenses.Count, Is.EqualTo(1));
    }

    [Test]
    public void FillDownpaymentsToDraw_DevePreencherAdiantamentosDoDocumento_QuandoInvocado()
    {
        // Arrange
        var doc = new Document { DocEntry = 1, DocObjectTypeEnum = eDocObjectType.Invoice };
        // BaseAbs 1 only makes the item recognizable. The test checks the count.
        var downpayments = new List<DocumentDownPaymentsToDraw> { new DocumentDownPaymentsToDraw { BaseAbs = 1 } };
        _documentDownPaymentsToDrawRepositoryMock.Setup(r => r.GetByDocEntry(1, eDocObjectType.Invoice))
            .Returns(downpayments);

        // Act
        _sut.FillDownpaymentsToDraw(doc);

        // Assert
        Assert.That(doc.DownPaymentsToDraw.Count, Is.EqualTo(1));
    }

    [Test]
    public void FillDocumentRefences_DevePreencherReferenciasDoDocumento_QuandoInvocado()
    {
        // Arrange
        var doc = new Document { DocEntry = 1, DocObjectTypeEnum = eDocObjectType.Invoice };
        // The test checks the count on DocumentRefenceList, which is the property the service
        // fills.
        var refs = new List<DocumentReferenceInformation> { new DocumentReferenceInformation { LineNum = 1 } };
        _documentReferenceInformationRepositoryMock.Setup(r => r.GetByDocEntry(1, eDocObjectType.Invoice))
            .Returns(refs);

        // Act
        _sut.FillDocumentRefences(doc);

        // Assert
        Assert.That(doc.DocumentRefenceList.Count, Is.EqualTo(1));
    }

    /// <summary>
    /// No DI setup is arranged here. A DocEntry of 0 should be answered false from its value alone.
    /// </summary>
    [Test]
    public void VerifyDocumentPersistence_DeveRetornarFalse_QuandoDocEntryForMenorOuIgualAZero()
    {
        // Arrange
        var companyMock = new Mock<ICompany>();

        // Act
        bool result = _sut.VerifyDocumentPersistence(eDocObjectType.Invoice, 0, companyMock.Object);

        // Assert
        Assert.That(result, Is.False);
    }

    [Test]
    public void VerifyDocumentPersistence_DeveRetornarFalse_QuandoGetByKeyLancarExcecao()
    {
        // Arrange
        var companyMock = new Mock<ICompany>();
        // The document mock that the service is expected to create and then look up.
        var newDocMock = new Mock<IDocuments>();
        
        // Mocking SboDiService
        _sboDiServiceMock.Setup(s => s.CreateDocument(companyMock.Object, BoObjectTypes.oInvoices)).Returns(newDocMock.Object);
        // The DI error must be turned into a false result and must not reach the caller.
        _sboDiServiceMock.Setup(s => s.GetByKey(newDocMock.Object, 123)).Throws(new Exception("DI API Error"));

        // Act
        bool result = _sut.VerifyDocumentPersistence(eDocObjectType.Invoice, 123, companyMock.Object);

        // Assert
        Assert.That(result, Is.False);
    }

    // apartment states exist only on Windows (Thread.SetApartmentState throws elsewhere)
    [Test, Platform("Win")]
    public void EnsureSTAThread_DeveLancarInvalidOperationException_QuandoThreadNaoForSTA()
    {
        // Arrange
        Exception? threadEx = null;
        // The lambda writes to the captured local threadEx, which the test thread reads after
        // Join.
        var thread = new Thread(() =>
        {
            try
            {
                _sut.EnsureSTAThread();
            }
            catch (Exception ex)
            {
                threadEx = ex;
            }
        });
        
        // An MTA thread is the case that EnsureSTAThread is expected to reject.
        thread.SetApartmentState(ApartmentState.MTA);
        thread.Start();
        thread.Join();

        // Assert
        Assert.That(threadEx, Is.Not.Null);
        Assert.That(threadEx, Is.TypeOf<InvalidOperationException>());
        // Checks that the message names the required apartment, not only that the exception has
        // the right type.
        Assert.That(threadEx.Message, Does.Contain("STA (Single-Threaded Apartment)"));
    }

    // apartment states exist only on Windows (Thread.SetApartmentState throws elsewhere)
    [Test, Platform("Win")]
    public void EnsureSTAThread_DevePassarSemExcecao_QuandoThreadForSTA()
    {
        // Arrange
        Exception? threadEx = null;
        // Same setup as the MTA test, so any difference in outcome comes from the apartment state
        // alone.
        var thread = new Thread(() =>
        {
            try
            {
                _sut.EnsureSTAThread();
            }
            catch (Exception ex)
            {
                threadEx = ex;
            }
        });
        
        // On an STA thread the guard must complete without throwing.
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();

        // Assert
        Assert.That(threadEx, Is.Null);
    }

    /// <summary>
    /// Null must be ignored without throwing.
    /// </summary>
    [Test]
    public void ReleaseComObject_DevePassarSilenciosamente_QuandoObjetoForNulo()
    {
        // Assert
        Assert.DoesNotThrow(() => _sut.ReleaseComObject(null));
    }

    /// <summary>
    /// A managed string is not a COM object, so the call must return without releasing anything and
    /// without throwing.
    /// </summary>
    [Test]
    public void ReleaseComObject_DevePassarSilenciosamente_QuandoObjetoNaoForCom()
    {
        // Assert
        Assert.DoesNotThrow(() => _sut.ReleaseComObject("Não sou um objeto COM"));
    }

    /// <summary>
    /// This test replaces both hooks, so the release path runs without a real COM object. Setup
    /// restores a new service for the next test.
    /// </summary>
    [Test]
    public void ReleaseComObject_DeveLiberarComObjectECapturarExcecoesSilenciosamente_QuandoInvocado()
    {
        // Arrange
        var dummyObject = new object();
        // Set by the replacement hook to prove the release path was taken.
        bool releaseCalled = false;

        // Forcing this check to true sends an ordinary object down the COM release branch.
        _sut.IsComObjectFunc = _ => true;
        // Records the release call instead of calling into interop.
        _sut.ReleaseComObjectAction = _ => { releaseCalled = true; };

        // Act & Assert
        Assert.DoesNotThrow(() => _sut.ReleaseComObject(dummyObject));
        Assert.That(releaseCalled, Is.True);

        // The second half checks that a COMException thrown during release is swallowed.
        _sut.ReleaseComObjectAction = _ => { throw new COMException("Simulated COM error"); };
        Assert.DoesNotThrow(() => _sut.ReleaseComObject(dummyObject));
    }

    /// <summary>
    /// Templates switched on for the add must be switched off again when the add fails.
    /// </summary>
    [Test]
    public void SaveDocument_DeveDesativarModelosDeAprovacao_QuandoAddDocumentLancarExcecao()
    {
        // Moq compares this argument by reference, so the later Verify passes only if the service
        // passes on the same list that ActiveApprovalTemplate returned.
        var templates = new List<ApprovalTemplate>();
        // Matchers accept any company and template keys, so this setup does not depend on how the
        // service gathers them.
        _approvalTemplateSboServiceMock.Setup(s => s.ActiveApprovalTemplate(It.IsAny<ICompany>(), It.IsAny<IEnumerable<int>>())).Returns(templates);
        // Every add fails, which makes the service go through its failure path.
        _sboDiServiceMock.Setup(s => s.AddDocument(It.IsAny<ICompany>(), It.IsAny<IDocuments>(), It.IsAny<string>())).Throws(new Exception("falha"));

        // Assert.Throws requires exactly the type Exception, so the service must let the original
        // failure through and must not wrap it in another type.
        Assert.Throws<Exception>(() => _sut.SaveDocument(new Mock<IMarketingDocument>().Object, new Mock<IProcessAuthorizationAlternativeParam>().Object));

        // Once proves the templates turned on for this save are turned off again after the failed
        // add.
        _approvalTemplateSboServiceMock.Verify(s => s.DisableApprovalTemplates(It.IsAny<ICompany>(), templates), Times.Once);
    }
}
