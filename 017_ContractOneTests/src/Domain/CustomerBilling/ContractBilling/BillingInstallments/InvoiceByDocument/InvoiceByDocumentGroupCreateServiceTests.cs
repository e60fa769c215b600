/*
 * Tests InvoiceByDocumentGroupCreateService, which is built from the same six mocked collaborators
 * as the single-document service. Setup creates new mocks before every test, so no setups or
 * recorded calls carry over between tests. The one test reaches the non-public GetComments through
 * reflection and checks that it returns the localized text for grouped billing.
 */
using System;
using ContractOne.Common.Localizations;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.SboDiApi;
using Moq;
using NUnit.Framework;
using System.Reflection;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument
{
    [TestFixture]
    public class InvoiceByDocumentGroupCreateServiceTests
    {
        private Mock<ISboDiService> _sboDiServiceMock;

        private Mock<IConnectedUser> _connectedUserMock;
        
        private Mock<ITransactionControl> _transactionControlMock;
        
        private Mock<IConnectedSapCompany> _connectedSapCompanyMock;
        
        private Mock<IInvoiceProvisionHelper> _invoiceProvisionHelperMock;

        private Mock<IInvoiceByDocumentSharedService> _invoiceByDocumentSharedServiceMock;

        private static readonly DateTime DataServidor = new DateTime(2026, 10, 5);

        [SetUp]
        public void Setup()
        {
            _sboDiServiceMock = new Mock<ISboDiService>();
            _connectedUserMock = new Mock<IConnectedUser>();
            _transactionControlMock = new Mock<ITransactionControl>();
            _connectedSapCompanyMock = new Mock<IConnectedSapCompany>();
            _invoiceProvisionHelperMock = new Mock<IInvoiceProvisionHelper>();
            _invoiceByDocumentSharedServiceMock = new Mock<IInvoiceByDocumentSharedService>();
        }
        /// <summary>
        /// Arguments follow the constructor's parameter order, and the six mocks are passed as
        /// their Object instances.
        /// </summary>
        private InvoiceByDocumentGroupCreateService CriaSut()
        {
            return new InvoiceByDocumentGroupCreateService
            (_sboDiServiceMock.Object, 
                _connectedUserMock.Object, 
                _transactionControlMock.Object,
                _connectedSapCompanyMock.Object,
                _invoiceProvisionHelperMock.Object,
                _invoiceByDocumentSharedServiceMock.Object);
        }
       
        [Test]
        public void GetComments_DeveRetornarMensagemPadraoDoFaturamentoAgrupado_QuandoMetodoPrivadoForInvocado()
        {
            var sut = CriaSut();
            
            // GetComments must stay a non-public instance method, because GetMethod with these
            // flags returns null otherwise and the later Invoke then throws instead of asserting.
            MethodInfo method = typeof(InvoiceByDocumentGroupCreateService)
                .GetMethod("GetComments", BindingFlags.NonPublic | BindingFlags.Instance);


            // Passing null as the argument array only fits a parameterless GetComments, and the
            // cast to string requires it to return a string.
            var resultado = (string)method.Invoke(sut, null);

            
            // The expected text goes through the same i18n() call, so the test compares against
            // the translated message rather than the raw key.
            Assert.That(resultado, Is.EqualTo(
                                  "Baseado em Faturamento Agrupado".i18n()
                              ));
        }
    }
}
