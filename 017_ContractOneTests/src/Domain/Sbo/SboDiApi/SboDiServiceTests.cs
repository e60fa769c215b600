/*
 * Pins down how SboDiService behaves by running it against Moq doubles of its date source,
 * connected company, DI repository and credit-note-line repository. Setup builds fresh mocks
 * before each test. Each test stubs the return codes and document properties it needs, builds the
 * service through CriaSut, and then checks one of three things: a returned value, the type and
 * message of a thrown exception, or how often a repository method was called. The tests use one
 * return-code convention throughout: 0 stands for success and -1 for failure. Failing tests also
 * stub a last error code and description, so any error text built from them has concrete values.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Common;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.PurchaseCreditNotes;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Sbo.SboDiApi.Exceptions;
using Moq;
using NUnit.Framework;
using SAPbobsCOM;

namespace ContractOne.Tests.Domain.Sbo.SboDiApi
{
    [TestFixture]
    public class SboDiServiceTests
    {
        /// <summary>
        /// Each mock field is nullable because it is assigned only in Setup, not in a constructor.
        /// The tests dereference the fields with ! on the basis that NUnit has run Setup before the
        /// test body.
        /// </summary>
        private Mock<IServerDate>? _serverDateMock;
        private Mock<IConnectedSapCompany>? _connectedSapCompanyMock;
        /// <summary>
        /// Most tests stub or verify calls on this repository: add, update, close, cancel, key
        /// lookup, query execution, new-key and last-error retrieval.
        /// </summary>
        private Mock<ISboDiRepository>? _sboDiRepositoryMock;
        /// <summary>
        /// In these tests it is stubbed only through ExistDevolution, keyed by a purchase invoice
        /// DocEntry, to drive the returned-invoice checks.
        /// </summary>
        private Mock<IPurchaseCreditNoteLineRepository>? _purchaseCreditNoteLineRepositoryMock;
        /// <summary>
        /// Stands in for the company handle passed into most service calls. None of its members is
        /// set up, so it serves only as an argument that repository stubs and verifications match
        /// against.
        /// </summary>
        private Mock<ICompany>? _companyMock;

        /// <summary>
        /// Runs before every test, so stubs and recorded calls from one test never carry over into
        /// the next.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            _serverDateMock = new Mock<IServerDate>();
            _connectedSapCompanyMock = new Mock<IConnectedSapCompany>();
            _sboDiRepositoryMock = new Mock<ISboDiRepository>();
            _purchaseCreditNoteLineRepositoryMock = new Mock<IPurchaseCreditNoteLineRepository>();
            _companyMock = new Mock<ICompany>();
        }

        /// <summary>
        /// Builds the service from the field mocks plus fresh IConnectedUser and
        /// ITransactionControl mocks that no test configures or inspects. Tests apply their stubs
        /// first and then call this. The mocks are loose, so any member a test leaves unstubbed
        /// returns a default value instead of throwing.
        /// </summary>
        private SboDiService CriaSut() =>
            new SboDiService(
                _serverDateMock!.Object,
                new Mock<IConnectedUser>().Object,
                _connectedSapCompanyMock!.Object,
                new Mock<ITransactionControl>().Object,
                _sboDiRepositoryMock!.Object,
                _purchaseCreditNoteLineRepositoryMock!.Object
            );

        /// <summary>
        /// Returns an uncancelled sales invoice mock, the state in which the CancelInvoice tests
        /// below expect a cancellation document to be requested. DocDate and DocumentStatus are
        /// left unstubbed.
        /// </summary>
        private static Mock<IDocuments> CriaNotaFiscal()
        {
            var invoiceMock = new Mock<IDocuments>();
            invoiceMock.SetupGet(d => d.Cancelled).Returns(BoYesNoEnum.tNO);
            invoiceMock.SetupGet(d => d.DocObjectCode).Returns(BoObjectTypes.oInvoices);
            return invoiceMock;
        }

        /// <summary>
        /// With IsHana false the service must emit SQL Server syntax: identifiers in square
        /// brackets, the field name prefixed with U_, and the value in single quotes. Tracing table
        /// OINV, key 8474, field TX_Just and the text gives exactly the statement verified below,
        /// sent once through ExecuteQuery.
        /// </summary>
        [Test]
        public void UpdateUserField_DeveMontarUpdateComColchetes_QuandoBancoForSqlServer()
        {
            _connectedSapCompanyMock!.SetupGet(c => c.IsHana).Returns(false);
            var sut = CriaSut();

            sut.UpdateUserField(_companyMock!.Object, "OINV", 8474, "TX_Just", "Cliente desistiu");

            _sboDiRepositoryMock!.Verify(r => r.ExecuteQuery(_companyMock!.Object,
                "UPDATE [OINV] SET [U_TX_Just] = 'Cliente desistiu' WHERE [DocEntry] = 8474"), Times.Once);
        }

        /// <summary>
        /// The same inputs with IsHana true must give HANA syntax, where only the bracket pairs
        /// become double quotes. The value keeps its single quotes and the U_ prefix is still
        /// added, so the two tests together show that IsHana changes nothing but identifier
        /// quoting.
        /// </summary>
        [Test]
        public void UpdateUserField_DeveMontarUpdateComAspasDuplas_QuandoBancoForHana()
        {
            _connectedSapCompanyMock!.SetupGet(c => c.IsHana).Returns(true);
            var sut = CriaSut();

            sut.UpdateUserField(_companyMock!.Object, "OINV", 8474, "TX_Just", "Cliente desistiu");

            _sboDiRepositoryMock!.Verify(r => r.ExecuteQuery(_companyMock!.Object,
                "UPDATE \"OINV\" SET \"U_TX_Just\" = 'Cliente desistiu' WHERE \"DocEntry\" = 8474"), Times.Once);
        }

        /// <summary>
        /// A null from CreateCancellationDocument leaves no cancellation document to add. The
        /// service must then throw SboDocumentAddCancellationDocumentException whose message begins
        /// with the caller's text. The check uses StartWith, not equality, so further text after it
        /// is allowed.
        /// </summary>
        [Test]
        public void CancelInvoice_DeveUsarMensagemInformada_QuandoDocumentoDeCancelamentoNaoPuderSerCriado()
        {
            var invoice = CriaNotaFiscal();
            // The (IDocuments?) cast gives the null a type, so Moq's Returns overload resolves
            // without ambiguity.
            _sboDiRepositoryMock!.Setup(r => r.CreateCancellationDocument(invoice.Object)).Returns((IDocuments?)null);
            var sut = CriaSut();

            var ex = Assert.Throws<SboDocumentAddCancellationDocumentException>(() => sut.CancelInvoice(_companyMock!.Object, invoice.Object, false, "Mensagem do chamador."));
            Assert.That(ex!.Message, Does.StartWith("Mensagem do chamador."));
        }

        /// <summary>
        /// Here the cancellation document is created, but its Add returns -1. The same exception
        /// type and caller-message prefix are expected, so a failed creation and a failed addition
        /// are reported the same way.
        /// </summary>
        [Test]
        public void CancelInvoice_DeveUsarMensagemInformada_QuandoAdicaoDoCancelamentoFalhar()
        {
            var invoice = CriaNotaFiscal();
            var cancellationMock = new Mock<IDocuments>();
            cancellationMock.Setup(d => d.Add()).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.CreateCancellationDocument(invoice.Object)).Returns(cancellationMock.Object);
            var sut = CriaSut();

            var ex = Assert.Throws<SboDocumentAddCancellationDocumentException>(() => sut.CancelInvoice(_companyMock!.Object, invoice.Object, false, "Mensagem do chamador."));
            Assert.That(ex!.Message, Does.StartWith("Mensagem do chamador."));
        }
        
        /// <summary>
        /// When the third argument is false, the cancellation document's DocDate must come from
        /// IServerDate.GetServerDate. SetupProperty makes DocDate a real get/set property on the
        /// mock, so the value the service assigns can be read back; without it the assignment would
        /// not be stored. Add returning 0 lets the call finish without throwing.
        /// </summary>
        [Test]
        public void CancelInvoice_DeveUsarDataDoServidor_QuandoNaoCancelarNaDataDoDocumento()
        {
            var dataServidor = new DateTime(2026, 9, 24);
            _serverDateMock!.Setup(s => s.GetServerDate()).Returns(dataServidor);

            var invoice = CriaNotaFiscal();
            var cancellation = new Mock<IDocuments>();
            cancellation.SetupProperty(d => d.DocDate);
            cancellation.Setup(d => d.Add()).Returns(0);
            _sboDiRepositoryMock!.Setup(r => r.CreateCancellationDocument(invoice.Object)).Returns(cancellation.Object);
            var sut = CriaSut();

            sut.CancelInvoice(_companyMock!.Object, invoice.Object, false, "Mensagem do chamador.");

            Assert.That(cancellation.Object.DocDate, Is.EqualTo(dataServidor));
        }
        
        /// <summary>
        /// Trace for an empty extra message: code -5002 and description 'Documento inválido' are
        /// each wrapped in square brackets and joined by a hyphen. The result is [-5002]-[Documento
        /// inválido] with nothing in front.
        /// </summary>
        [Test]
        public void GetLastError_DeveRetornarCodigoEDescricao_QuandoMensagemAdicionalNaoForInformada()
        {
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorCode(_companyMock!.Object)).Returns(-5002);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorDescription(_companyMock!.Object)).Returns("Documento inválido");
            var sut = CriaSut();

            var actual = sut.GetLastError(_companyMock!.Object, "");

            Assert.That(actual, Is.EqualTo("[-5002]-[Documento inválido]"));
        }

        /// <summary>
        /// A non-empty extra message goes before the bracketed code and description, separated by a
        /// single newline: 'Falha ao processar.' then '\n' then '[-5002]-[Documento inválido]'.
        /// </summary>
        [Test]
        public void GetLastError_DeveIncluirMensagemAdicional_QuandoInformada()
        {
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorCode(_companyMock!.Object)).Returns(-5002);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorDescription(_companyMock!.Object)).Returns("Documento inválido");
            var sut = CriaSut();

            var actual = sut.GetLastError(_companyMock!.Object, "Falha ao processar.");

            Assert.That(actual, Is.EqualTo("Falha ao processar.\n[-5002]-[Documento inválido]"));
        }

        /// <summary>
        /// The two-argument GetByKey passes through whatever bool the repository returns for the
        /// same document reference and key 10. This test and the next pin both values, so a
        /// hard-coded result would fail one of them.
        /// </summary>
        [Test]
        public void GetByKey_ComDocumentEDocEntry_DeveRetornarResultadoDoRepositorio_QuandoEncontrado()
        {
            var document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.GetByKey(document, 10)).Returns(true);
            var sut = CriaSut();

            var actual = sut.GetByKey(document, 10);

            Assert.That(actual, Is.True);
        }

        [Test]
        public void GetByKey_ComDocumentEDocEntry_DeveRetornarResultadoDoRepositorio_QuandoNaoEncontrado()
        {
            var document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.GetByKey(document, 10)).Returns(false);
            var sut = CriaSut();

            var actual = sut.GetByKey(document, 10);

            Assert.That(actual, Is.False);
        }

        /// <summary>
        /// With a message argument and a found document, this overload must return true without
        /// throwing.
        /// </summary>
        [Test]
        public void GetByKey_ComMsgError_DeveRetornarTrue_QuandoDocumentoForEncontrado()
        {
            var document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.GetByKey(document, 10)).Returns(true);
            var sut = CriaSut();

            var actual = sut.GetByKey(document, 10, "Mensagem customizada");

            Assert.That(actual, Is.True);
        }

        /// <summary>
        /// When the lookup fails and the message is empty, the default text names the document type
        /// and key. With DocObjectCode oOrders and key 10 it reads 'Não foi possível localizar
        /// [Pedido de Venda] N°[10] no SAP.', compared exactly.
        /// </summary>
        [Test]
        public void GetByKey_ComMsgError_DeveLancarExcecaoComMensagemPadrao_QuandoDocumentoNaoForEncontradoENaoInformarMensagem()
        {
            var documentMock = new Mock<IDocuments>();
            documentMock.SetupGet(d => d.DocObjectCode).Returns(BoObjectTypes.oOrders);
            _sboDiRepositoryMock!.Setup(r => r.GetByKey(documentMock.Object, 10)).Returns(false);
            var sut = CriaSut();

            var ex = Assert.Throws<SboDocumentDoesntFoundException>(() =>
                sut.GetByKey(documentMock.Object, 10, ""));

            Assert.That(ex!.Message, Is.EqualTo("Não foi possível localizar [Pedido de Venda] N°[10] no SAP."));
        }

        /// <summary>
        /// A non-empty message replaces the default entirely, and the exception message must equal
        /// it exactly. The add, update and cancel failures, by contrast, only check that the
        /// message starts with the given text.
        /// </summary>
        [Test]
        public void GetByKey_ComMsgError_DeveLancarExcecaoComMensagemInformada_QuandoDocumentoNaoForEncontrado()
        {
            var documentMock = new Mock<IDocuments>();
            documentMock.SetupGet(d => d.DocObjectCode).Returns(BoObjectTypes.oOrders);
            _sboDiRepositoryMock!.Setup(r => r.GetByKey(documentMock.Object, 10)).Returns(false);
            var sut = CriaSut();

            var ex = Assert.Throws<SboDocumentDoesntFoundException>(() =>
                sut.GetByKey(documentMock.Object, 10, "Mensagem customizada"));

            Assert.That(ex!.Message, Is.EqualTo("Mensagem customizada"));
        }

        /// <summary>
        /// The document is declared as object, so the call binds to the non-IDocuments AddDocument
        /// overload. Add is stubbed for both the object and the IDocuments signature, so -1 comes
        /// back whichever repository overload the service reaches. With an empty message the
        /// exception must begin with the localized SboDocumentAdditionException default.
        /// </summary>
        [Test]
        public void AddDocument_Dynamic_DeveLancarExcecaoComMensagemPadrao_QuandoFalharENaoInformarMensagem()
        {
            object document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.Add(document)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.Add((IDocuments)document)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorCode(_companyMock!.Object)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorDescription(_companyMock!.Object)).Returns("Erro SAP");
            var sut = CriaSut();

            var ex = Assert.Throws<SboDocumentAdditionException>(() => sut.AddDocument(_companyMock!.Object, document, ""));

            Assert.That(ex!.Message, Does.StartWith(SboDocumentAdditionException.DefaultMessage.i18n()));
        }

        /// <summary>
        /// Same failure with a caller message: the exception text must start with that message
        /// instead of the default.
        /// </summary>
        [Test]
        public void AddDocument_Dynamic_DeveLancarExcecaoComMensagemInformada_QuandoFalhar()
        {
            object document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.Add(document)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.Add((IDocuments)document)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorCode(_companyMock!.Object)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorDescription(_companyMock!.Object)).Returns("Erro SAP");
            var sut = CriaSut();

            var ex = Assert.Throws<SboDocumentAdditionException>(() => sut.AddDocument(_companyMock!.Object, document, "Mensagem customizada"));

            Assert.That(ex!.Message, Does.StartWith("Mensagem customizada"));
        }

        /// <summary>
        /// On a 0 return from Add, the service must read the new key through GetNewObjectKey
        /// exactly once. This call still ends in ArgumentException, so the test asserts that
        /// exception and then verifies the key lookup was made during the call.
        /// </summary>
        [Test, Platform("Win", Reason = "Marshal.ReleaseComObject throws ArgumentException for a non-COM object only on Windows")]
        public void AddDocument_Dynamic_DeveCalcularODocEntry_QuandoSucesso()
        {
            object document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.Add(document)).Returns(0);
            _sboDiRepositoryMock!.Setup(r => r.GetNewObjectKey(_companyMock!.Object)).Returns("321");
            var sut = CriaSut();

            Assert.Throws<ArgumentException>(() => sut.AddDocument(_companyMock!.Object, document, ""));

            _sboDiRepositoryMock!.Verify(r => r.GetNewObjectKey(_companyMock!.Object), Times.Once);
        }

        /// <summary>
        /// Declaring the variable as IDocuments binds the strongly typed AddDocument overload, so
        /// only the IDocuments Add signature needs a stub.
        /// </summary>
        [Test]
        public void AddDocument_IDocuments_DeveLancarExcecaoComMensagemInformada_QuandoFalhar()
        {
            IDocuments document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.Add(document)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorCode(_companyMock!.Object)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorDescription(_companyMock!.Object)).Returns("Erro SAP");
            var sut = CriaSut();

            var ex = Assert.Throws<SboDocumentAdditionException>(() => sut.AddDocument(_companyMock!.Object, document, "Mensagem customizada"));

            Assert.That(ex!.Message, Does.StartWith("Mensagem customizada"));
        }

        /// <summary>
        /// Add returning 0 is success, and the key string '654' from GetNewObjectKey must come back
        /// as the integer 654. Unlike the object overload, no exception follows here.
        /// </summary>
        [Test]
        public void AddDocument_IDocuments_DeveRetornarDocEntry_QuandoSucesso()
        {
            IDocuments document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.Add(document)).Returns(0);
            _sboDiRepositoryMock!.Setup(r => r.GetNewObjectKey(_companyMock!.Object)).Returns("654");
            var sut = CriaSut();

            var actual = sut.AddDocument(_companyMock!.Object, document, "");

            Assert.That(actual, Is.EqualTo(654));
        }

        /// <summary>
        /// A failure with an empty message must still throw SboDocumentAdditionException; only the
        /// type is checked.
        /// </summary>
        [Test]
        public void AddDocument_IDocuments_DeveLancarExcecao_QuandoFalhar()
        {
            IDocuments document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.Add(document)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorCode(_companyMock!.Object)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorDescription(_companyMock!.Object)).Returns("Erro SAP");
            var sut = CriaSut();

            Assert.Throws<SboDocumentAdditionException>(() => sut.AddDocument(_companyMock!.Object, document, ""));
        }

        /// <summary>
        /// UpdateDocument follows the AddDocument pattern: Update is stubbed for both signatures,
        /// and 0 means success, so no exception may escape.
        /// </summary>
        [Test]
        public void UpdateDocument_Dynamic_NaoDeveLancarExcecao_QuandoSucesso()
        {
            object document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.Update(document)).Returns(0);
            _sboDiRepositoryMock!.Setup(r => r.Update((IDocuments)document)).Returns(0);
            var sut = CriaSut();

            Assert.DoesNotThrow(() => sut.UpdateDocument(_companyMock!.Object, document, ""));
        }

        /// <summary>
        /// An Update failure with an empty message must raise SboDocumentUpdateException starting
        /// with its localized default message.
        /// </summary>
        [Test]
        public void UpdateDocument_Dynamic_DeveLancarExcecaoComMensagemPadrao_QuandoFalharENaoInformarMensagem()
        {
            object document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.Update(document)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.Update((IDocuments)document)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorCode(_companyMock!.Object)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorDescription(_companyMock!.Object)).Returns("Erro SAP");
            var sut = CriaSut();

            var ex = Assert.Throws<SboDocumentUpdateException>(() => sut.UpdateDocument(_companyMock!.Object, document, ""));

            Assert.That(ex!.Message, Does.StartWith(SboDocumentUpdateException.DefaultMessage.i18n()));
        }

        [Test]
        public void UpdateDocument_Dynamic_DeveLancarExcecaoComMensagemInformada_QuandoFalhar()
        {
            object document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.Update(document)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.Update((IDocuments)document)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorCode(_companyMock!.Object)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorDescription(_companyMock!.Object)).Returns("Erro SAP");
            var sut = CriaSut();

            var ex = Assert.Throws<SboDocumentUpdateException>(() => sut.UpdateDocument(_companyMock!.Object, document, "Mensagem customizada"));

            Assert.That(ex!.Message, Does.StartWith("Mensagem customizada"));
        }

        /// <summary>
        /// The IDocuments overload of UpdateDocument must report a default-message failure the same
        /// way as the object overload.
        /// </summary>
        [Test]
        public void UpdateDocument_IDocuments_DeveLancarExcecaoComMensagemPadrao_QuandoFalharENaoInformarMensagem()
        {
            IDocuments document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.Update(document)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorCode(_companyMock!.Object)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorDescription(_companyMock!.Object)).Returns("Erro SAP");
            var sut = CriaSut();

            var ex = Assert.Throws<SboDocumentUpdateException>(() => sut.UpdateDocument(_companyMock!.Object, document, ""));

            Assert.That(ex!.Message, Does.StartWith(SboDocumentUpdateException.DefaultMessage.i18n()));
        }

        [Test]
        public void UpdateDocument_IDocuments_NaoDeveLancarExcecao_QuandoSucesso()
        {
            IDocuments document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.Update(document)).Returns(0);
            var sut = CriaSut();

            Assert.DoesNotThrow(() => sut.UpdateDocument(_companyMock!.Object, document, ""));
        }

        [Test]
        public void UpdateDocument_IDocuments_DeveLancarExcecaoComMensagemInformada_QuandoFalhar()
        {
            IDocuments document = new Mock<IDocuments>().Object;
            _sboDiRepositoryMock!.Setup(r => r.Update(document)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorCode(_companyMock!.Object)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorDescription(_companyMock!.Object)).Returns("Erro SAP");
            var sut = CriaSut();

            var ex = Assert.Throws<SboDocumentUpdateException>(() => sut.UpdateDocument(_companyMock!.Object, document, "Mensagem customizada"));

            Assert.That(ex!.Message, Does.StartWith("Mensagem customizada"));
        }

        /// <summary>
        /// A document already at bost_Close must be left alone, so Close is never called. For that
        /// reason Close needs no stubbed return code here.
        /// </summary>
        [Test]
        public void CloseDocument_IDocuments_NaoDeveFechar_QuandoDocumentoJaEstiverFechado()
        {
            var documentMock = new Mock<IDocuments>();
            documentMock.SetupGet(d => d.DocumentStatus).Returns(BoStatus.bost_Close);
            var sut = CriaSut();

            sut.CloseDocument(_companyMock!.Object, documentMock.Object);

            _sboDiRepositoryMock!.Verify(r => r.Close(documentMock.Object), Times.Never);
        }

        /// <summary>
        /// An open document is closed with exactly one Close call, and return code 0 means no
        /// exception.
        /// </summary>
        [Test]
        public void CloseDocument_IDocuments_DeveFechar_QuandoDocumentoAbertoESucesso()
        {
            var documentMock = new Mock<IDocuments>();
            documentMock.SetupGet(d => d.DocumentStatus).Returns(BoStatus.bost_Open);
            _sboDiRepositoryMock!.Setup(r => r.Close(documentMock.Object)).Returns(0);
            var sut = CriaSut();

            sut.CloseDocument(_companyMock!.Object, documentMock.Object);

            _sboDiRepositoryMock!.Verify(r => r.Close(documentMock.Object), Times.Once);
        }

        /// <summary>
        /// Close returning -1 on an open document must surface as SboDocumentClosingException.
        /// </summary>
        [Test]
        public void CloseDocument_IDocuments_DeveLancarExcecao_QuandoFalharAoFechar()
        {
            var documentMock = new Mock<IDocuments>();
            documentMock.SetupGet(d => d.DocumentStatus).Returns(BoStatus.bost_Open);
            _sboDiRepositoryMock!.Setup(r => r.Close(documentMock.Object)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorCode(_companyMock!.Object)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorDescription(_companyMock!.Object)).Returns("Erro SAP");
            var sut = CriaSut();

            Assert.Throws<SboDocumentClosingException>(() => sut.CloseDocument(_companyMock!.Object, documentMock.Object));
        }

        /// <summary>
        /// Both cases must skip the repository Cancel call. The first is a document flagged
        /// Cancelled while still open; the second is an uncancelled document that is closed. Either
        /// condition alone is enough to make CancelDocument do nothing.
        /// </summary>
        [TestCase(BoYesNoEnum.tYES, BoStatus.bost_Open)]
        [TestCase(BoYesNoEnum.tNO, BoStatus.bost_Close)]
        public void CancelDocument_NaoDeveCancelar_QuandoDocumentoJaCanceladoOuFechado(BoYesNoEnum cancelled, BoStatus status)
        {
            var documentMock = new Mock<IDocuments>();
            documentMock.SetupGet(d => d.Cancelled).Returns(cancelled);
            documentMock.SetupGet(d => d.DocumentStatus).Returns(status);
            var sut = CriaSut();

            sut.CancelDocument(_companyMock!.Object, documentMock.Object, "");

            _sboDiRepositoryMock!.Verify(r => r.Cancel(documentMock.Object), Times.Never);
        }

        /// <summary>
        /// Only an uncancelled, open document reaches Cancel, which must be called once; 0 means
        /// success.
        /// </summary>
        [Test]
        public void CancelDocument_DeveCancelar_QuandoDocumentoAbertoENaoCanceladoESucesso()
        {
            var documentMock = new Mock<IDocuments>();
            documentMock.SetupGet(d => d.Cancelled).Returns(BoYesNoEnum.tNO);
            documentMock.SetupGet(d => d.DocumentStatus).Returns(BoStatus.bost_Open);
            _sboDiRepositoryMock!.Setup(r => r.Cancel(documentMock.Object)).Returns(0);
            var sut = CriaSut();

            sut.CancelDocument(_companyMock!.Object, documentMock.Object, "");

            _sboDiRepositoryMock!.Verify(r => r.Cancel(documentMock.Object), Times.Once);
        }

        /// <summary>
        /// Cancel returning -1 with no message must raise SboDocumentCancellationException
        /// beginning with its localized default message.
        /// </summary>
        [Test]
        public void CancelDocument_DeveLancarExcecaoComMensagemPadrao_QuandoFalharENaoInformarMensagem()
        {
            var documentMock = new Mock<IDocuments>();
            documentMock.SetupGet(d => d.Cancelled).Returns(BoYesNoEnum.tNO);
            documentMock.SetupGet(d => d.DocumentStatus).Returns(BoStatus.bost_Open);
            _sboDiRepositoryMock!.Setup(r => r.Cancel(documentMock.Object)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorCode(_companyMock!.Object)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorDescription(_companyMock!.Object)).Returns("Erro SAP");
            var sut = CriaSut();

            var ex = Assert.Throws<SboDocumentCancellationException>(() => sut.CancelDocument(_companyMock!.Object, documentMock.Object, ""));

            Assert.That(ex!.Message, Does.StartWith(SboDocumentCancellationException.DefaultMessage.i18n()));
        }

        [Test]
        public void CancelDocument_DeveLancarExcecaoComMensagemInformada_QuandoFalhar()
        {
            var documentMock = new Mock<IDocuments>();
            documentMock.SetupGet(d => d.Cancelled).Returns(BoYesNoEnum.tNO);
            documentMock.SetupGet(d => d.DocumentStatus).Returns(BoStatus.bost_Open);
            _sboDiRepositoryMock!.Setup(r => r.Cancel(documentMock.Object)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorCode(_companyMock!.Object)).Returns(-1);
            _sboDiRepositoryMock!.Setup(r => r.GetLastErrorDescription(_companyMock!.Object)).Returns("Erro SAP");
            var sut = CriaSut();

            var ex = Assert.Throws<SboDocumentCancellationException>(() => sut.CancelDocument(_companyMock!.Object, documentMock.Object, "Mensagem customizada"));

            Assert.That(ex!.Message, Does.StartWith("Mensagem customizada"));
        }

        /// <summary>
        /// An invoice already flagged Cancelled must never lead to a cancellation document being
        /// requested. This call omits the message argument, which CancelInvoice accepts.
        /// </summary>
        [Test]
        public void CancelInvoice_NaoDeveCriarDocumentoDeCancelamento_QuandoNotaFiscalJaEstiverCancelada()
        {
            var invoiceMock = new Mock<IDocuments>();
            invoiceMock.SetupGet(d => d.Cancelled).Returns(BoYesNoEnum.tYES);
            invoiceMock.SetupGet(d => d.DocObjectCode).Returns(BoObjectTypes.oInvoices);
            var sut = CriaSut();

            sut.CancelInvoice(_companyMock!.Object, invoiceMock.Object, false);

            _sboDiRepositoryMock!.Verify(r => r.CreateCancellationDocument(It.IsAny<IDocuments>()), Times.Never);
        }

        /// <summary>
        /// A closed purchase invoice with a devolution recorded against it must not get a
        /// cancellation document. This matches the returned-invoice rule that InvoiceWasReturned is
        /// held to in the last tests.
        /// </summary>
        [Test]
        public void CancelInvoice_NaoDeveCriarDocumentoDeCancelamento_QuandoNotaFiscalDeEntradaForDevolvidaEFechada()
        {
            var invoiceMock = new Mock<IDocuments>();
            invoiceMock.SetupGet(d => d.Cancelled).Returns(BoYesNoEnum.tNO);
            invoiceMock.SetupGet(d => d.DocObjectCode).Returns(BoObjectTypes.oPurchaseInvoices);
            invoiceMock.SetupGet(d => d.DocumentStatus).Returns(BoStatus.bost_Close);
            // This DocEntry is the key ExistDevolution receives, so the stub below must use the
            // same value, 99.
            invoiceMock.SetupGet(d => d.DocEntry).Returns(99);
            _purchaseCreditNoteLineRepositoryMock!.Setup(r => r.ExistDevolution(99)).Returns(true);
            var sut = CriaSut();

            sut.CancelInvoice(_companyMock!.Object, invoiceMock.Object, false);

            _sboDiRepositoryMock!.Verify(r => r.CreateCancellationDocument(It.IsAny<IDocuments>()), Times.Never);
        }

        /// <summary>
        /// Called without a message and with no cancellation document available, the exception must
        /// begin with SboDocumentAddCancellationDocumentException's localized default message.
        /// </summary>
        [Test]
        public void CancelInvoice_DeveUsarMensagemPadrao_QuandoChamadoSemMensagemEDocumentoDeCancelamentoNaoPuderSerCriado()
        {
            var invoice = CriaNotaFiscal();
            _sboDiRepositoryMock!.Setup(r => r.CreateCancellationDocument(invoice.Object)).Returns((IDocuments?)null);
            var sut = CriaSut();

            var ex = Assert.Throws<SboDocumentAddCancellationDocumentException>(() => sut.CancelInvoice(_companyMock!.Object, invoice.Object, false));
            Assert.That(ex!.Message, Does.StartWith(SboDocumentAddCancellationDocumentException.DefaultMessage.i18n()));
        }

        /// <summary>
        /// With the third argument true, the cancellation document takes the invoice's own DocDate
        /// instead of the server date. IServerDate is left unstubbed here.
        /// </summary>
        [Test]
        public void CancelInvoice_DeveUsarDataDoDocumento_QuandoCancelarNaDataDoDocumento()
        {
            var dataDocumento = new DateTime(2026, 1, 15);
            var invoiceMock = new Mock<IDocuments>();
            invoiceMock.SetupGet(d => d.Cancelled).Returns(BoYesNoEnum.tNO);
            invoiceMock.SetupGet(d => d.DocObjectCode).Returns(BoObjectTypes.oInvoices);
            invoiceMock.SetupGet(d => d.DocDate).Returns(dataDocumento);

            var cancellation = new Mock<IDocuments>();
            cancellation.SetupProperty(d => d.DocDate);
            cancellation.Setup(d => d.Add()).Returns(0);
            _sboDiRepositoryMock!.Setup(r => r.CreateCancellationDocument(invoiceMock.Object)).Returns(cancellation.Object);
            var sut = CriaSut();

            sut.CancelInvoice(_companyMock!.Object, invoiceMock.Object, true, "Mensagem do chamador.");

            Assert.That(cancellation.Object.DocDate, Is.EqualTo(dataDocumento));
        }

        /// <summary>
        /// A document that is not a purchase invoice, here a sales invoice, must report false.
        /// </summary>
        [Test]
        public void InvoiceWasReturned_DeveRetornarFalse_QuandoDocumentoNaoForNotaFiscalDeEntrada()
        {
            var documentMock = new Mock<IDocuments>();
            documentMock.SetupGet(d => d.DocObjectCode).Returns(BoObjectTypes.oInvoices);
            var sut = CriaSut();

            var actual = sut.InvoiceWasReturned(documentMock.Object);

            Assert.That(actual, Is.False);
        }

        /// <summary>
        /// A purchase invoice with DocEntry 55 and no devolution must report false even though it
        /// is open.
        /// </summary>
        [Test]
        public void InvoiceWasReturned_DeveRetornarFalse_QuandoNaoExistirDevolucao()
        {
            var documentMock = new Mock<IDocuments>();
            documentMock.SetupGet(d => d.DocObjectCode).Returns(BoObjectTypes.oPurchaseInvoices);
            documentMock.SetupGet(d => d.DocEntry).Returns(55);
            documentMock.SetupGet(d => d.DocumentStatus).Returns(BoStatus.bost_Open);
            _purchaseCreditNoteLineRepositoryMock!.Setup(r => r.ExistDevolution(55)).Returns(false);
            var sut = CriaSut();

            var actual = sut.InvoiceWasReturned(documentMock.Object);

            Assert.That(actual, Is.False);
        }

        /// <summary>
        /// A purchase invoice that has a devolution but is still open must make the method throw
        /// ThereIsDevolutionToDocumentOpenException instead of returning a value.
        /// </summary>
        [Test]
        public void InvoiceWasReturned_DeveLancarExcecao_QuandoExistirDevolucaoEDocumentoEstiverAberto()
        {
            var documentMock = new Mock<IDocuments>();
            documentMock.SetupGet(d => d.DocObjectCode).Returns(BoObjectTypes.oPurchaseInvoices);
            documentMock.SetupGet(d => d.DocEntry).Returns(55);
            documentMock.SetupGet(d => d.DocumentStatus).Returns(BoStatus.bost_Open);
            _purchaseCreditNoteLineRepositoryMock!.Setup(r => r.ExistDevolution(55)).Returns(true);
            var sut = CriaSut();

            Assert.Throws<ThereIsDevolutionToDocumentOpenException>(() => sut.InvoiceWasReturned(documentMock.Object));
        }

        /// <summary>
        /// Only a purchase invoice with a devolution for DocEntry 55 and a closed status yields
        /// true.
        /// </summary>
        [Test]
        public void InvoiceWasReturned_DeveRetornarTrue_QuandoExistirDevolucaoEDocumentoEstiverFechado()
        {
            var documentMock = new Mock<IDocuments>();
            documentMock.SetupGet(d => d.DocObjectCode).Returns(BoObjectTypes.oPurchaseInvoices);
            documentMock.SetupGet(d => d.DocEntry).Returns(55);
            documentMock.SetupGet(d => d.DocumentStatus).Returns(BoStatus.bost_Close);
            _purchaseCreditNoteLineRepositoryMock!.Setup(r => r.ExistDevolution(55)).Returns(true);
            var sut = CriaSut();

            var actual = sut.InvoiceWasReturned(documentMock.Object);

            Assert.That(actual, Is.True);
        }
    }
}
