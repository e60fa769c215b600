/*
 * Tests InvoiceByDocumentCreateService, which turns a billing, its contract and settings into an
 * invoice document. Each test builds the service through CriaSut from six mocked collaborators and
 * calls GetInvoiceFromDocument inside Assert.Throws for an ArgumentException. After that it checks
 * fields on the shared _nota document and verifies which mock methods were called. The fixture
 * fields are shared state that the tests read, and the second test changes the currency flags on
 * them before building the service.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Settings;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument
{
    [TestFixture]
    public class InvoiceByDocumentCreateServiceTests
    {
        private Mock<ISboDiService> _sboDiServiceMock;

        private Mock<IConnectedUser> _connectedUserMock;

        private Mock<ITransactionControl> _transactionControlMock;

        private Mock<IConnectedSapCompany> _connectedSapCompanyMock;

        private Mock<IInvoiceProvisionHelper> _invoiceProvisionHelperMock;

        private Mock<IInvoiceByDocumentSharedService> _invoiceByDocumentSharedServiceMock;

        private SAPbobsCOM.ICompany _company;

        private SAPbobsCOM.IDocuments _pedido;

        /// <summary>
        /// Invoice document whose fields the assertions read after the call.
        /// </summary>
        private MarketingDocument _nota;

        /// <summary>
        /// Expected to end up as the invoice's Lines unchanged, compared by equality with
        /// _nota.Lines.
        /// </summary>
        private List<IMarketingDocumentLine> _linhasDoPedido;

        private Billing _billing;

        private Contract _contract;

        private Setting _setting;

        private IBillingCalcParams _billCalcParams;

        /// <summary>
        /// Must equal the date the service passes to UpdateRemarks, or that Verify fails.
        /// </summary>
        private static readonly DateTime DataServidor = new DateTime
            (2026, 10, 5);

        /// <summary>
        /// Arguments follow the service constructor's parameter order, and each mock's Object is
        /// what the service sees.
        /// </summary>
        private InvoiceByDocumentCreateService CriaSut()
        {
            return new InvoiceByDocumentCreateService
                (_sboDiServiceMock.Object, _connectedUserMock.Object, _transactionControlMock.Object,
                    _connectedSapCompanyMock.Object, _invoiceProvisionHelperMock.Object,
                    _invoiceByDocumentSharedServiceMock.Object);
        }

        [Test]
        public void
            GetInvoiceFromDocument_DeveMontarNotaAPartirDoPedidoDeVenda_QuandoFaturamentoPossuirPedido()
        {
            var sut = CriaSut();

            // Assert.Throws fails the test unless an ArgumentException is thrown, so the checks
            // below only run after that exception.
            Assert.Throws<ArgumentException> (
                () => sut.GetInvoiceFromDocument(_billing, _contract, _setting, 9, _billCalcParams)
            );

            // Expected Comments is a header naming the billing and contract numbers, then two
            // remark lines, joined with "\n"; the contract number 100 matches U_ContractId below.
            Assert.That
                (_nota.Comments,
                    Is.EqualTo
                        ("Baseado no Faturamento[77] do Contrato [100]\nobs pedido\nobs faturamento"));
            Assert.That(_nota.U_MeasureId, Is.EqualTo(50));
            Assert.That(_nota.U_ContractId, Is.EqualTo(100));
            Assert.That(_nota.U_InstallmentId, Is.EqualTo(8));
            Assert.That(_nota.U_InstallmentSeq, Is.EqualTo(3));
            Assert.That(_nota.U_IV_Juros, Is.EqualTo(1.5m));
            Assert.That(_nota.U_IV_Multa, Is.EqualTo(2m));
            // Without the system-currency flags of the second test, DocCurrency is expected to
            // stay null.
            Assert.That(_nota.DocCurrency, Is.Null);
            Assert.That(_nota.Lines, Is.EqualTo(_linhasDoPedido));
            Assert.That(_nota.TaxExtension.Incoterms, Is.EqualTo("CIF"));

            // Each Verify requires exactly one call with these arguments; 8 matches
            // U_InstallmentId, and 100 and 50 in FillUserFields match U_ContractId and
            // U_MeasureId.
            _invoiceByDocumentSharedServiceMock.Verify
                (s => s.UpdateRemarks(_company, _pedido, _setting,
                         DataServidor),
                    Times.Once);
            _invoiceProvisionHelperMock.Verify
                (s => s.SetInvoiceDates(_nota, _setting, 8, _billCalcParams),
                    Times.Once);
            _invoiceByDocumentSharedServiceMock.Verify
                (s => s.FillUserFields(_nota, _billing, 100, 50),
                    Times.Once);
            // The down payment is expected to be applied with the same 50 used as U_MeasureId.
            _invoiceProvisionHelperMock.Verify
                (s => s.SetDownPayment(_nota, 50),
                    Times.Once);
        }

        [Test]
        public void
            GetInvoiceFromDocument_DeveUsarMoedaDoFaturamento_QuandoContratoFaturarEmMoedaDoSistema()
        {
            // Both the contract flag and the settings flag are set, so the test expects the
            // currency chosen in that case, "BRL", rather than null.
            _contract.BillinginSystemCurrency = true;
            _setting.BillingSystemCurrency = true;

            var sut = CriaSut();

            Assert.Throws<ArgumentException> (
                () => sut.GetInvoiceFromDocument(_billing, _contract, _setting, 9, _billCalcParams)
            );

            Assert.That(_nota.DocCurrency, Is.EqualTo("BRL"));
        }
    }
}
