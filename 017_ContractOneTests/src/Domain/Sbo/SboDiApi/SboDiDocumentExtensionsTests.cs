/*
 * Unit tests for the extension methods on SAPbobsCOM IDocuments that classify a document by its
 * cancelled flag, status or object type, or map its type to a Portuguese label. Each test builds a
 * Moq mock of IDocuments, stubs the getter of the one property the method under test is expected
 * to read, calls the extension on the mock's Object and compares the result with the expected
 * value from the test case. The tests share no state: every case builds a new mock, so they can
 * run in any order.
 */
using ContractOne.Domain.Sbo.SboDiApi;

using Moq;

using NUnit.Framework;

using SAPbobsCOM;

namespace ContractOne.Tests.Domain.Sbo.SboDiApi
{
    /// <summary>
    /// NUnit runs every TestCase row as a separate test, so each row below is one independent check
    /// of one input value.
    /// </summary>
    [TestFixture]
    public class SboDiDocumentExtensionsTests
    {
        /// <summary>
        /// The two rows pin the result for tYES and tNO only, since Cancelled is a yes/no enum.
        /// </summary>
        [TestCase(BoYesNoEnum.tYES, true)]
        [TestCase(BoYesNoEnum.tNO, false)]
        public void IsDocumentCancelled_DeveRefletirPropriedadeCancelled_DeAcordoComValor(BoYesNoEnum cancelled, bool esperado)
        {
            // A loose Moq mock returns default values for any property not set up, so only the
            // stubbed property can drive the result.
            Mock<IDocuments> docs = new();
            // SetupGet returns a setup object that is not needed here; the discard keeps the
            // statement explicit without storing it.
            _ = docs.SetupGet(d => d.Cancelled).Returns(cancelled);

            // The extension is called on Object, the IDocuments instance the mock exposes, not on
            // the Mock wrapper.
            bool actual = docs.Object.IsDocumentCancelled();

            // Is.EqualTo compares by value, so only the returned bool matters, not how the
            // extension reached it.
            Assert.That(actual, Is.EqualTo(esperado));
        }

        /// <summary>
        /// Closed and open are tested separately against the same property, so each pair checks one
        /// status in each direction: bost_Close makes IsDocumentClosed true and IsDocumentOpen
        /// false.
        /// </summary>
        [TestCase(BoStatus.bost_Close, true)]
        [TestCase(BoStatus.bost_Open, false)]
        public void IsDocumentClosed_DeveRefletirDocumentStatus_DeAcordoComValor(BoStatus status, bool esperado)
        {
            Mock<IDocuments> docs = new();
            _ = docs.SetupGet(d => d.DocumentStatus).Returns(status);

            bool actual = docs.Object.IsDocumentClosed();

            Assert.That(actual, Is.EqualTo(esperado));
        }

        /// <summary>
        /// Mirror of the closed test: bost_Open must give true here, and bost_Close must give
        /// false.
        /// </summary>
        [TestCase(BoStatus.bost_Open, true)]
        [TestCase(BoStatus.bost_Close, false)]
        public void IsDocumentOpen_DeveRefletirDocumentStatus_DeAcordoComValor(BoStatus status, bool esperado)
        {
            Mock<IDocuments> docs = new();
            _ = docs.SetupGet(d => d.DocumentStatus).Returns(status);

            bool actual = docs.Object.IsDocumentOpen();

            Assert.That(actual, Is.EqualTo(esperado));
        }

        /// <summary>
        /// Only bost_Paid and bost_Open are covered, so the result for other statuses such as
        /// bost_Close is not fixed by this test.
        /// </summary>
        [TestCase(BoStatus.bost_Paid, true)]
        [TestCase(BoStatus.bost_Open, false)]
        public void IsDocumentPaid_DeveRefletirDocumentStatus_DeAcordoComValor(BoStatus status, bool esperado)
        {
            Mock<IDocuments> docs = new();
            _ = docs.SetupGet(d => d.DocumentStatus).Returns(status);

            bool actual = docs.Object.IsDocumentPaid();

            Assert.That(actual, Is.EqualTo(esperado));
        }

        /// <summary>
        /// As with paid, the negative case uses bost_Open, leaving other non-delivered statuses
        /// untested.
        /// </summary>
        [TestCase(BoStatus.bost_Delivered, true)]
        [TestCase(BoStatus.bost_Open, false)]
        public void IsDocumentDelivered_DeveRefletirDocumentStatus_DeAcordoComValor(BoStatus status, bool esperado)
        {
            Mock<IDocuments> docs = new();
            _ = docs.SetupGet(d => d.DocumentStatus).Returns(status);

            bool actual = docs.Object.IsDocumentDelivered();

            Assert.That(actual, Is.EqualTo(esperado));
        }

        /// <summary>
        /// The type checks read DocObjectCode; each negative row uses oInvoices, a sales type, to
        /// show that a purchase check rejects it.
        /// </summary>
        [TestCase(BoObjectTypes.oPurchaseRequest, true)]
        [TestCase(BoObjectTypes.oInvoices, false)]
        public void IsPurchaseRequest_DeveRefletirDocObjectCode_DeAcordoComValor(BoObjectTypes docObjectCode, bool esperado)
        {
            Mock<IDocuments> docs = new();
            _ = docs.SetupGet(d => d.DocObjectCode).Returns(docObjectCode);

            bool actual = docs.Object.IsPurchaseRequest();

            Assert.That(actual, Is.EqualTo(esperado));
        }

        [TestCase(BoObjectTypes.oPurchaseQuotations, true)]
        [TestCase(BoObjectTypes.oInvoices, false)]
        public void IsPurchaseQuotations_DeveRefletirDocObjectCode_DeAcordoComValor(BoObjectTypes docObjectCode, bool esperado)
        {
            Mock<IDocuments> docs = new();
            _ = docs.SetupGet(d => d.DocObjectCode).Returns(docObjectCode);

            bool actual = docs.Object.IsPurchaseQuotations();

            Assert.That(actual, Is.EqualTo(esperado));
        }

        [TestCase(BoObjectTypes.oPurchaseOrders, true)]
        [TestCase(BoObjectTypes.oInvoices, false)]
        public void IsPurchaseOrder_DeveRefletirDocObjectCode_DeAcordoComValor(BoObjectTypes docObjectCode, bool esperado)
        {
            Mock<IDocuments> docs = new();
            _ = docs.SetupGet(d => d.DocObjectCode).Returns(docObjectCode);

            bool actual = docs.Object.IsPurchaseOrder();

            Assert.That(actual, Is.EqualTo(esperado));
        }

        [TestCase(BoObjectTypes.oPurchaseInvoices, true)]
        [TestCase(BoObjectTypes.oInvoices, false)]
        public void IsPurchaseInvoice_DeveRefletirDocObjectCode_DeAcordoComValor(BoObjectTypes docObjectCode, bool esperado)
        {
            Mock<IDocuments> docs = new();
            _ = docs.SetupGet(d => d.DocObjectCode).Returns(docObjectCode);

            bool actual = docs.Object.IsPurchaseInvoice();

            Assert.That(actual, Is.EqualTo(esperado));
        }

        /// <summary>
        /// The sales checks use the matching purchase type as the negative row, for example
        /// oPurchaseOrders against oOrders, so a check that mixed up sales and purchase codes would
        /// fail.
        /// </summary>
        [TestCase(BoObjectTypes.oOrders, true)]
        [TestCase(BoObjectTypes.oPurchaseOrders, false)]
        public void IsSalesOrder_DeveRefletirDocObjectCode_DeAcordoComValor(BoObjectTypes docObjectCode, bool esperado)
        {
            Mock<IDocuments> docs = new();
            _ = docs.SetupGet(d => d.DocObjectCode).Returns(docObjectCode);

            bool actual = docs.Object.IsSalesOrder();

            Assert.That(actual, Is.EqualTo(esperado));
        }

        /// <summary>
        /// oPurchaseQuotations is the negative row, keeping sales and purchase quotations apart.
        /// </summary>
        [TestCase(BoObjectTypes.oQuotations, true)]
        [TestCase(BoObjectTypes.oPurchaseQuotations, false)]
        public void IsSalesQuotation_DeveRefletirDocObjectCode_DeAcordoComValor(BoObjectTypes docObjectCode, bool esperado)
        {
            Mock<IDocuments> docs = new();
            _ = docs.SetupGet(d => d.DocObjectCode).Returns(docObjectCode);

            bool actual = docs.Object.IsSalesQuotation();

            Assert.That(actual, Is.EqualTo(esperado));
        }

        [TestCase(BoObjectTypes.oInvoices, true)]
        [TestCase(BoObjectTypes.oPurchaseInvoices, false)]
        public void IsSalesInvoice_DeveRefletirDocObjectCode_DeAcordoComValor(BoObjectTypes docObjectCode, bool esperado)
        {
            Mock<IDocuments> docs = new();
            _ = docs.SetupGet(d => d.DocObjectCode).Returns(docObjectCode);

            bool actual = docs.Object.IsSalesInvoice();

            Assert.That(actual, Is.EqualTo(esperado));
        }

        /// <summary>
        /// The sales group is expected to accept exactly the three sales types above and reject
        /// oPurchaseOrders; other codes are not covered.
        /// </summary>
        [TestCase(BoObjectTypes.oOrders, true)]
        [TestCase(BoObjectTypes.oQuotations, true)]
        [TestCase(BoObjectTypes.oInvoices, true)]
        [TestCase(BoObjectTypes.oPurchaseOrders, false)]
        public void IsDocumentSale_DeveRetornarTrue_QuandoForPedidoCotacaoOuNotaFiscalDeSaida(BoObjectTypes docObjectCode, bool esperado)
        {
            Mock<IDocuments> docs = new();
            _ = docs.SetupGet(d => d.DocObjectCode).Returns(docObjectCode);

            bool actual = docs.Object.IsDocumentSale();

            Assert.That(actual, Is.EqualTo(esperado));
        }

        /// <summary>
        /// The purchase group covers request, quotation, order and invoice, and oOrders checks that
        /// a sales order is excluded.
        /// </summary>
        [TestCase(BoObjectTypes.oPurchaseRequest, true)]
        [TestCase(BoObjectTypes.oPurchaseQuotations, true)]
        [TestCase(BoObjectTypes.oPurchaseOrders, true)]
        [TestCase(BoObjectTypes.oPurchaseInvoices, true)]
        [TestCase(BoObjectTypes.oOrders, false)]
        public void IsDocumentPurchase_DeveRetornarTrue_QuandoForSolicitacaoOfertaPedidoOuNotaFiscalDeEntrada(BoObjectTypes docObjectCode, bool esperado)
        {
            Mock<IDocuments> docs = new();
            _ = docs.SetupGet(d => d.DocObjectCode).Returns(docObjectCode);

            bool actual = docs.Object.IsDocumentPurchase();

            Assert.That(actual, Is.EqualTo(esperado));
        }

        /// <summary>
        /// Each row pairs a document object type with the exact label expected, so spacing and
        /// accents must match character for character.
        /// </summary>
        [TestCase(BoObjectTypes.oInvoices, "Nota Fiscal de Saída")]
        [TestCase(BoObjectTypes.oCorrectionInvoice, "")]
        [TestCase(BoObjectTypes.oCorrectionInvoiceReversal, "")]
        [TestCase(BoObjectTypes.oCreditNotes, "Nota Fiscal de Saída ( Devolução )")]
        [TestCase(BoObjectTypes.oDeliveryNotes, "Entrega de Mercadoria")]
        [TestCase(BoObjectTypes.oReturns, "Devolução de Entrega de Mercadoria")]
        [TestCase(BoObjectTypes.oOrders, "Pedido de Venda")]
        [TestCase(BoObjectTypes.oPurchaseInvoices, "Nota Fiscal de Entrada")]
        [TestCase(BoObjectTypes.oCorrectionPurchaseInvoice, "")]
        [TestCase(BoObjectTypes.oCorrectionPurchaseInvoiceReversal, "")]
        [TestCase(BoObjectTypes.oPurchaseCreditNotes, "Nota Fiscal de Entrada (Devolução)")]
        [TestCase(BoObjectTypes.oPurchaseDeliveryNotes, "Recebimento de Mercadoria")]
        [TestCase(BoObjectTypes.oPurchaseReturns, "Devolução de Mercadorias")]
        [TestCase(BoObjectTypes.oPurchaseOrders, "Pedido de Compra")]
        [TestCase(BoObjectTypes.oPurchaseRequest, "Solicitação de Compra")]
        [TestCase(BoObjectTypes.oPurchaseQuotations, "Oferta de Compra")]
        [TestCase(BoObjectTypes.oQuotations, "Cotação")]
        [TestCase(BoObjectTypes.oInventoryGenEntry, "Entrada de Mercadoria")]
        [TestCase(BoObjectTypes.oInventoryGenExit, "Saída de Mercadoria")]
        [TestCase(BoObjectTypes.oDrafts, "Esboço de Documentos")]
        [TestCase(BoObjectTypes.oDownPayments, "Adiantamento a Cliente")]
        [TestCase(BoObjectTypes.oPurchaseDownPayments, "Adiantamento para Fornecedor")]
        [TestCase(BoObjectTypes.oReturnRequest, "Pedido de Devolução")]
        [TestCase(BoObjectTypes.oGoodsReturnRequest, "Pedido de Solicitação de Mercadoria")]
        [TestCase(BoObjectTypes.oActivityTypes, "Não selecionado")]
        public void GetDocSboDescription_DeveRetornarDescricaoCorrespondente_DeAcordoComDocObjectCode(BoObjectTypes docObjectCode, string esperado)
        {
            // Only DocObjectCode is stubbed, so the description must depend on that property
            // alone.
            Mock<IDocuments> docs = new();
            _ = docs.SetupGet(d => d.DocObjectCode).Returns(docObjectCode);

            // The result is compared as a string, so a null return would fail every row, including
            // those that expect an empty string.
            string actual = docs.Object.GetDocSboDescription();

            // oActivityTypes, not one of the document codes listed above, checks the text returned
            // for a code outside that set.
            Assert.That(actual, Is.EqualTo(esperado));
        }
    }
}
