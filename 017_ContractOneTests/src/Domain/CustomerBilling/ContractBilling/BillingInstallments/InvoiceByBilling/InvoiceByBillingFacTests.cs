/*
 * Unit tests for InvoiceByBillingFac, which turns a billing, its contract, a Setting, a branch
 * number and billing calculation parameters into an invoice MarketingDocument. Every collaborator
 * is a Moq mock, rebuilt before each test and injected by CriaSut. The tests check four things:
 * the exception for a billing line without an apportionment, how header fields are copied from
 * billing and contract, how setting flags change currency, due date, branch and reserve invoice,
 * and how user fields come from contract and measurement. A last test follows
 * GetInvoiceFromBilling as it hands lines, down payment and user fields to the mocked
 * collaborators.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;
using static ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params.BillingCalcParams;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;
using ContractOne.Domain.UserFieldsDoc;
using Moq;
using NUnit.Framework;
using DocumentSboTypeEnum = ContractOne.Domain.Sbo.DocumentSboTypeEnum;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByBilling
{
    [TestFixture]
    public class InvoiceByBillingFacTests
    {
        /// <summary>
        /// The collaborator mocks are held in fields so each test can add Setup calls or verify
        /// calls on the same instances that CriaSut passes to the constructor.
        /// </summary>
        private Mock<IContractService> _contractServiceMock;
        private Mock<IUserFieldDService> _userFieldDServiceMock;
        private Mock<IMeasurementService> _measurementServiceMock;
        private Mock<IInvoiceProvisionHelper> _invoiceProvisionHelperMock;
        private Mock<IInvoiceLineByMsrAppFac> _invoiceLineByMsrAppFacMock;
        private Mock<IInvoiceLineByMsrAppLineFac> _invoiceLineByMsrAppLineFacMock;
        private Mock<IInvoiceByDocumentSharedService> _invoiceByDocumentSharedServiceMock;
        private Mock<IBillingInstallmentEntityLoader> _billingInstallmentEntityLoaderMock;

        /// <summary>
        /// NUnit runs this before every test, so no setups or recorded invocations carry over from
        /// one test to the next.
        /// </summary>
        [SetUp]
        public void Setup()
        {
            _contractServiceMock = new Mock<IContractService>();
            _userFieldDServiceMock = new Mock<IUserFieldDService>();
            _measurementServiceMock = new Mock<IMeasurementService>();
            _invoiceProvisionHelperMock = new Mock<IInvoiceProvisionHelper>();
            _invoiceLineByMsrAppFacMock = new Mock<IInvoiceLineByMsrAppFac>();
            _invoiceLineByMsrAppLineFacMock = new Mock<IInvoiceLineByMsrAppLineFac>();
            _invoiceByDocumentSharedServiceMock = new Mock<IInvoiceByDocumentSharedService>();
            _billingInstallmentEntityLoaderMock = new Mock<IBillingInstallmentEntityLoader>();
        }

        /// <summary>
        /// Passes each mock's Object in constructor order. Setups added after this call still reach
        /// the sut, because it holds the same Object instances.
        /// </summary>
        private InvoiceByBillingFac CriaSut()
        {
            return new InvoiceByBillingFac(
                _contractServiceMock.Object,
                _userFieldDServiceMock.Object,
                _measurementServiceMock.Object,
                _invoiceProvisionHelperMock.Object,
                _invoiceLineByMsrAppFacMock.Object,
                _invoiceLineByMsrAppLineFacMock.Object,
                _invoiceByDocumentSharedServiceMock.Object,
                _billingInstallmentEntityLoaderMock.Object);
        }

        /// <summary>
        /// A billing line with id 4 and no MeasurementApportionment must make SetInvoiceLine throw.
        /// The message is compared with one built from line id 4 and billing id 10, so the argument
        /// order matters.
        /// </summary>
        [Test]
        public void SetInvoiceLine_DeveLancarExcecao_QuandoLinhaDoFaturamentoNaoPossuirRateio()
        {
            var billing = new Billing
            {
                Id = 10,
                Lines = new List<BillingLine>
                {
                    new BillingLine { Id = 4 }
                }
            };

            var sut = CriaSut();

            // The document, contract and setting are empty defaults, so the exception must come
            // from the billing line itself.
            var resultado = Assert.Throws<MeasurementApportionmentNotFoundInBillingLineException>(() =>
                sut.SetInvoiceLine(new MarketingDocument(), billing, new Contract(), new Setting()));

            Assert.That(resultado.Message,
                Is.EqualTo(new MeasurementApportionmentNotFoundInBillingLineException(4, 10).Message));
        }

        /// <summary>
        /// Fixture billing with one measurement-type line that has an apportionment. Currency is
        /// left unset, while DocCurrency is BRL. The distinct values let each assertion tell which
        /// source a header field came from.
        /// </summary>
        private static Billing CriaFaturamento()
        {
            return new Billing
            {
                Id = 77,
                CardCode = "C001",
                CardName = "Cliente",
                SequenceCode = 5,
                HeaderDiscPerc = 2.5m,
                DueDate = new DateTime(2026, 11, 10),
                DocCurrency = "BRL",
                Lines = new List<BillingLine>
                {
                    new BillingLine
                    {
                        // Measurement 50, installment 8 and sequence 3 are the values the header
                        // user fields and the collaborator calls are expected to carry.
                        MeasurementId = 50,
                        InstallmentId = 8,
                        InstallmentSequence = 3,
                        BillingTypeEnum = BillingTypeEnum.Measurement,
                        MeasurementApportionment = new MeasurementApportionment()
                    }
                }
            };
        }

        /// <summary>
        /// Fixture contract whose currency USD differs from the billing's values, so the currency
        /// tests can see which side wins.
        /// </summary>
        private static Contract CriaContrato()
        {
            return new Contract
            {
                Id = 100,
                SlpCode = 11,
                Currency = "USD",
                ProjectId = "PRJ",
                PaymentMethod = "BOLETO",
                GroupNum = 2,
                Header = "cabecalho",
                Footer = "rodape",
                MeldeVelInterest = 1.5m,
                MeldeVelFine = 2m
            };
        }

        /// <summary>
        /// With a default Setting, no optional rule is active, and every header field is expected
        /// to map directly from billing or contract.
        /// </summary>
        [Test]
        public void CreateDocumentXmlFile_DevePreencherCabecalhoDaNota_QuandoConfiguracaoForPadrao()
        {
            var billing = CriaFaturamento();
            var contract = CriaContrato();
            var setting = new Setting();
            var billCalcParams = new BillingCalcParamsBuilder().Build();

            // The ship-to code comes only from the entity loader, called with the contract and the
            // billing's card code C001.
            _billingInstallmentEntityLoaderMock
                .Setup(s => s.GetShipFromBusinessPartner(contract, "C001"))
                .Returns("SHIP");

            var sut = CriaSut();
            var resultado = sut.CreateDocumentXmlFile(billing, contract, setting, 9, billCalcParams);

            Assert.That(resultado.BoObjectTypesEnum, Is.EqualTo(eDocObjectType.oInvoices));
            Assert.That(resultado.CardCode, Is.EqualTo("C001"));
            Assert.That(resultado.CardName, Is.EqualTo("Cliente"));
            Assert.That(resultado.Confirmed, Is.EqualTo("Y"));
            Assert.That(resultado.Pick, Is.EqualTo("Y"));
            Assert.That(resultado.SequenceCode, Is.EqualTo(5));
            Assert.That(resultado.SalesPersonCode, Is.EqualTo(11));
            // The billing has no Currency here, so the contract's USD is used. Compare the EUR
            // test below.
            Assert.That(resultado.DocCurrency, Is.EqualTo("USD"));
            Assert.That(resultado.Project, Is.EqualTo("PRJ"));
            Assert.That(resultado.PaymentMethod, Is.EqualTo("BOLETO"));
            Assert.That(resultado.PaymentGroupCode, Is.EqualTo(2));
            Assert.That(resultado.OpeningRemarks, Is.EqualTo("cabecalho"));
            Assert.That(resultado.ClosingRemarks, Is.EqualTo("rodape"));
            Assert.That(resultado.DiscountPercent, Is.EqualTo(2.5m));
            Assert.That(resultado.ShipToCode, Is.EqualTo("SHIP"));
            // The expected text goes through the same i18n extension with contract id 100, so the
            // assertion does not depend on the active translation.
            Assert.That(resultado.Comments, Is.EqualTo("Baseado no faturamento do Contrato [{0}].".i18n(100)));
            // These header user fields take their values from the first billing line: measurement
            // 50, installment 8, sequence 3.
            Assert.That(resultado.U_MeasureId, Is.EqualTo(50));
            Assert.That(resultado.U_ContractId, Is.EqualTo(100));
            Assert.That(resultado.U_InstallmentId, Is.EqualTo(8));
            Assert.That(resultado.U_InstallmentSeq, Is.EqualTo(3));
            Assert.That(resultado.U_DocumentSboType, Is.EqualTo((int)DocumentSboTypeEnum.Invoice));
            Assert.That(resultado.U_IV_Juros, Is.EqualTo(1.5m));
            Assert.That(resultado.U_IV_Multa, Is.EqualTo(2m));
            // The billing id 77 is the integration key, and the integration type is the invoice
            // document type.
            Assert.That(resultado.U_C1_IntegrationKey, Is.EqualTo(77));
            Assert.That(resultado.U_C1_IntegrationType, Is.EqualTo((int)DocumentSboTypeEnum.Invoice));
            Assert.That(resultado.DocDueDate, Is.EqualTo(new DateTime(2026, 11, 10)));
            // Under the default setting, the branch argument 9 is written to
            // BPL_IDAssignedToInvoice, and ReserveInvoice is not set to Y.
            Assert.That(resultado.BPL_IDAssignedToInvoice, Is.EqualTo(9));
            Assert.That(resultado.ReserveInvoice, Is.Not.EqualTo("Y"));

            // Document dates are not set by the factory directly. They are handed to the provision
            // helper once, with installment id 8 and the same parameters.
            _invoiceProvisionHelperMock.Verify(s => s.SetInvoiceDates(resultado, setting, 8, billCalcParams), Times.Once);
        }

        /// <summary>
        /// Every optional flag is switched on at once: group number from measurement, tax logon,
        /// system-currency billing on both setting and contract, and future delivery on the
        /// billing.
        /// </summary>
        [Test]
        public void CreateDocumentXmlFile_DeveAplicarRegrasOpcionais_QuandoConfiguracaoEFaturamentoAtivaremCadaRegra()
        {
            var billing = CriaFaturamento();
            billing.Currency = "EUR";
            billing.FutureDeliveyInvoice = true;

            var contract = CriaContrato();
            contract.BillinginSystemCurrency = true;

            var setting = new Setting
            {
                UseGroupNumFromMeasurement = true,
                UseTaxLogon = true,
                BillingSystemCurrency = true
            };

            var sut = CriaSut();

            var resultado = sut.CreateDocumentXmlFile(billing, contract, setting, 9, new BillingCalcParamsBuilder().Build());

            // DocCurrency ends up BRL, which is neither the billing's Currency EUR nor the
            // contract's USD.
            Assert.That(resultado.DocCurrency, Is.EqualTo("BRL"));
            // With these flags, the billing's due date is not copied, and DocDueDate keeps its
            // default.
            Assert.That(resultado.DocDueDate, Is.EqualTo(default(DateTime)));
            // The branch argument 9 is no longer assigned to the document.
            Assert.That(resultado.BPL_IDAssignedToInvoice, Is.Not.EqualTo(9));
            // FutureDeliveyInvoice on the billing turns the invoice into a reserve invoice.
            Assert.That(resultado.ReserveInvoice, Is.EqualTo("Y"));
        }

        /// <summary>
        /// Under a default Setting, a billing Currency of EUR wins over the contract's USD.
        /// </summary>
        [Test]
        public void CreateDocumentXmlFile_DeveUsarMoedaDoFaturamento_QuandoFaturamentoPossuirMoeda()
        {
            var billing = CriaFaturamento();
            billing.Currency = "EUR";
            var sut = CriaSut();

            var resultado = sut.CreateDocumentXmlFile(billing, CriaContrato(), new Setting(), 9,
                new BillingCalcParamsBuilder().Build());

            Assert.That(resultado.DocCurrency, Is.EqualTo("EUR"));
        }

        /// <summary>
        /// User fields are read for contract 100 and measurement 50, each with eYesNo.Yes. Each
        /// list is written into the document exactly once.
        /// </summary>
        [Test]
        public void FillUserFields_DevePreencherCamposDoContratoEMedicao_QuandoTodasAsLinhasForemDaMesmaMedicao()
        {
            var document = new MarketingDocument();
            var billing = CriaFaturamento();
            var contractFields = new List<UserFieldD> { new UserFieldD { FieldName = "U_CONTR" } };
            var measurementFields = new List<UserFieldD> { new UserFieldD { FieldName = "U_MSR" } };

            // Distinct field lists let the two verifications tell the contract call apart from the
            // measurement call.
            _contractServiceMock
                .Setup(s => s.GetUserFieldsWithValue(100, eYesNo.Yes))
                .Returns(contractFields);

            _measurementServiceMock
                .Setup(s => s.GetUserFieldsWithValueFromMeasurement(50, eYesNo.Yes))
                .Returns(measurementFields);

            var sut = CriaSut();
            sut.FillUserFields(document, billing, CriaContrato(), 50);

            _userFieldDServiceMock.Verify(s => s.FillDocumentByUserFields(document, contractFields), Times.Once);
            _userFieldDServiceMock.Verify(s => s.FillDocumentByUserFields(document, measurementFields), Times.Once);
        }

        [Test]
        public void FillUserFields_DevePreencherSomenteCamposDoContrato_QuandoLinhaNaoForFaturamentoPorMedicao()
        {
            var billing = CriaFaturamento();
            // An installment line is not billed by measurement, so no measurement user fields may
            // be read even though a measurement id of 50 is passed.
            billing.Lines[0].BillingTypeEnum = BillingTypeEnum.Installment;
            var sut = CriaSut();

            sut.FillUserFields(new MarketingDocument(), billing, CriaContrato(), 50);

            _measurementServiceMock.Verify(s => s.GetUserFieldsWithValueFromMeasurement(It.IsAny<int>(), It.IsAny<eYesNo>()), Times.Never);
        }

        /// <summary>
        /// Covers the full assembly: header, one invoice line per billing line, down payment and
        /// user fields.
        /// </summary>
        [Test]
        public void GetInvoiceFromBilling_DeveMontarNotaComLinhasAdiantamentoECamposDeUsuario_QuandoFaturamentoForValido()
        {
            var billing = CriaFaturamento();
            // Rate 1 is expected to reach the line factory unchanged as its last argument, 1m.
            billing.Rate = 1;
            var contract = CriaContrato();
            var setting = new Setting();
            var billCalcParams = new BillingCalcParamsBuilder().Build();
            var sut = CriaSut();

            var resultado = sut.GetInvoiceFromBilling(billing, contract, setting, 9, billCalcParams);

            // The integration key 77 shows that the header was built from this billing.
            Assert.That(resultado.U_C1_IntegrationKey, Is.EqualTo(77));
            // The line is built from the first billing line's apportionment, the setting, the
            // contract and the billing line, each passed by reference.
            _invoiceLineByMsrAppFacMock.Verify(s => s.SetInvoiceLine(
                resultado,
                billing.Lines[0].MeasurementApportionment,
                setting,
                contract,
                billing.Lines[0],
                1m), Times.Once);
            // The down payment is applied to the built invoice for measurement 50.
            _invoiceProvisionHelperMock.Verify(s => s.SetDownPayment(resultado, 50), Times.Once);
            // User fields go to the shared service with contract id 100 and measurement 50, not to
            // the contract and measurement services directly.
            _invoiceByDocumentSharedServiceMock.Verify(s => s.FillUserFields(resultado, billing, 100, 50), Times.Once);
        }
    }
}
