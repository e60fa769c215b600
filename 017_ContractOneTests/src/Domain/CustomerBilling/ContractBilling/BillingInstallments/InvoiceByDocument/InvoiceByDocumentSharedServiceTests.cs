/*
 * Unit tests for InvoiceByDocumentSharedService, which builds an invoice-type IMarketingDocument
 * from an existing order read through the SAPbobsCOM interfaces. Setup creates fresh Moq doubles
 * for all seven dependencies before every test, and CriaSut injects them, so expectations set in
 * one test never reach another. The helpers fake either an order header or an order whose line,
 * serial and batch cursors move together. The tests check header copying, setting-driven optional
 * rules, line building with currency rate and withholding tax, and which user-field sources are
 * pulled in.
 */
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Settings;
using ContractOne.Domain.UserFieldsDoc;
using Moq;
using NUnit.Framework;
using IMeasurementLineTaxRepository = ContractOne.Domain.Measurements.IMeasurementLineTaxRepository;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.BillingInstallments.InvoiceByDocument;

[TestFixture]
public partial class InvoiceByDocumentSharedServiceTests
{
    /// <summary>
    /// Returned for any document passed to CreateDocumentXmlFile; no test here asserts on its
    /// content.
    /// </summary>
    private const string XmlDoPedido = "<BOM>pedido</BOM>";

    /// <summary>
    /// Each mock is recreated in Setup, so a setup or Verify in one test only sees calls made by
    /// that test.
    /// </summary>
    private Mock<IMeasurementLineTaxRepository> _measurementLineTaxRepositoryMock;
    private Mock<IMarketingDocumentService> _marketingDocumentServiceMock;
    private Mock<IContractLineService> _contractLineServiceMock;
    private Mock<IUserFieldDService> _userFieldDServiceMock;
    private Mock<IContractService> _contractServiceMock;
    private Mock<IMeasurementService> _measurementServiceMock;
    private Mock<ISboDiService> _sboDiServiceMock;

    [SetUp]
    public void Setup()
    {
        _measurementLineTaxRepositoryMock = new Mock<IMeasurementLineTaxRepository>();
        _marketingDocumentServiceMock = new Mock<IMarketingDocumentService>();
        _contractLineServiceMock = new Mock<IContractLineService>();
        _userFieldDServiceMock = new Mock<IUserFieldDService>();
        _contractServiceMock = new Mock<IContractService>();
        _measurementServiceMock = new Mock<IMeasurementService>();
        _sboDiServiceMock = new Mock<ISboDiService>();

        // Any document at all yields the same XML, whatever its contents.
        _marketingDocumentServiceMock.Setup(s => s.CreateDocumentXmlFile(It.IsAny<IMarketingDocument>()))
            .Returns(XmlDoPedido);

        // Default for the line tests: every measurement line has no taxes. The withholding test
        // relies on this empty result rather than on a setup of its own.
        _measurementLineTaxRepositoryMock.Setup(r => r.GetByMeasurementLineId(It.IsAny<int>()))
            .Returns([]);
    }

    /// <summary>
    /// Argument order must follow the constructor, which takes the measurement service before the
    /// user-field service, unlike the field declarations above.
    /// </summary>
    private InvoiceByDocumentSharedService CriaSut()
    {
        return new InvoiceByDocumentSharedService(
            _measurementLineTaxRepositoryMock.Object,
            _marketingDocumentServiceMock.Object,
            _contractLineServiceMock.Object,
            _measurementServiceMock.Object,
            _userFieldDServiceMock.Object,
            _contractServiceMock.Object,
            _sboDiServiceMock.Object
        );
    }

    /// <summary>
    /// Returns both mocks so a caller can add more expectations on the order or its Browser; the
    /// null-forgiving operator lets a test model an order with no remarks.
    /// </summary>
    private static (Mock<SAPbobsCOM.IDocuments> Pedido, Mock<SAPbobsCOM.DataBrowser> Browser)
        CriaPedidoComObservacoes(string? abertura, string? encerramento)
    {
        var browser = new Mock<SAPbobsCOM.DataBrowser>();
        var pedido = new Mock<SAPbobsCOM.IDocuments>();
        pedido.SetupGet(d => d.OpeningRemarks).Returns(abertura!);
        pedido.SetupGet(d => d.ClosingRemarks).Returns(encerramento!);
        pedido.SetupGet(d => d.DocDueDate).Returns(new DateTime(2026, 11, 20));
        pedido.SetupGet(d => d.Browser).Returns(browser.Object);
        return (pedido, browser);
    }

    /// <summary>
    /// Each copied header property gets a distinct value, such as SalesPersonCode 11 and
    /// PaymentGroupCode 2, so a swapped or missing copy shows up as a wrong value.
    /// </summary>
    private static SAPbobsCOM.IDocuments CriaPedidoParaCabecalho()
    {
        var pedido = new Mock<SAPbobsCOM.IDocuments>();

        pedido.SetupGet(d => d.CardCode).Returns("C001");
        pedido.SetupGet(d => d.SalesPersonCode).Returns(11);
        pedido.SetupGet(d => d.DocCurrency).Returns("BRL");
        pedido.SetupGet(d => d.Project).Returns("PRJ");
        pedido.SetupGet(d => d.PaymentMethod).Returns("BOLETO");
        pedido.SetupGet(d => d.PaymentGroupCode).Returns(2);
        pedido.SetupGet(d => d.DocDueDate).Returns(new DateTime(2026, 11, 20));

        return pedido.Object;
    }

    [Test]
    public void CreateMarketingDocumentFromDocument_DeveCopiarCabecalhoDoPedido_QuandoConfiguracaoForPadrao()
    {
        // Id 77 and SequenceCode 5 are expected back as U_C1_IntegrationKey and SequenceCode. A
        // default Setting leaves every optional rule off, so the order's due date and the caller's
        // bplId 9 pass straight through.
        var billing = new Billing { Id = 77, SequenceCode = (short)5 };
        var contractBilling = CriaSut();

        IMarketingDocument resultado = contractBilling.CreateMarketingDocumentFromDocument(
            document: CriaPedidoParaCabecalho(),
            billing: billing,
            setting: new Setting(),
            bplId: 9,
            contract: new Contract());

        // Confirmed and Pick are compared with the string form from ToYesNoString, which is what
        // the document carries.
        Assert.That(resultado.BoObjectTypesEnum, Is.EqualTo(eDocObjectType.oInvoices));
        Assert.That(resultado.CardCode, Is.EqualTo("C001"));
        Assert.That(resultado.Confirmed, Is.EqualTo(eYesNo.Yes.ToYesNoString()));
        Assert.That(resultado.Pick, Is.EqualTo(eYesNo.Yes.ToYesNoString()));
        Assert.That(resultado.SequenceCode, Is.EqualTo(5));
        Assert.That(resultado.SalesPersonCode, Is.EqualTo(11));
        Assert.That(resultado.DocCurrency, Is.EqualTo("BRL"));
        Assert.That(resultado.Project, Is.EqualTo("PRJ"));
        Assert.That(resultado.PaymentMethod, Is.EqualTo("BOLETO"));
        Assert.That(resultado.PaymentGroupCode, Is.EqualTo(2));
        Assert.That(resultado.U_C1_IntegrationKey, Is.EqualTo(77));
        Assert.That(resultado.U_C1_IntegrationType, Is.EqualTo((int)ContractOne.Domain.Sbo.DocumentSboTypeEnum.Invoice));
        Assert.That(resultado.DocDueDate, Is.EqualTo(new DateTime(2026, 11, 20)));
        Assert.That(resultado.BPL_IDAssignedToInvoice, Is.EqualTo(9));
        // Is.Not accepts an empty value or No; only Yes fails, since no reserve rule is active
        // here.
        Assert.That(resultado.ReserveInvoice, Is.Not.EqualTo(eYesNo.Yes.ToYesNoString()));
    }

    [Test]
    public void CreateMarketingDocumentFromDocument_DeveAplicarRegrasOpcionais_QuandoConfiguracaoEFaturamentoAtivaremCadaRegra()
    {
        // Both settings and the billing flag are switched on together, so the assertions check
        // their combined effect rather than each flag alone.
        var billing = new Billing { Id = 77, FutureDeliveyInvoice = true };
        var setting = new Setting
        {
            UseGroupNumFromMeasurement = true,
            UseTaxLogon = true
        };
        var contractBilling = CriaSut();

        IMarketingDocument resultado = contractBilling.CreateMarketingDocumentFromDocument(
            document: CriaPedidoParaCabecalho(),
            billing: billing,
            setting: setting,
            bplId: 9,
            contract: new Contract());

        // With the optional rules on, the order's due date is not copied, so the property keeps
        // default(DateTime).
        Assert.That(resultado.DocDueDate, Is.EqualTo(default(DateTime)));
        // UseTaxLogon takes the branch assignment away from the caller's bplId, so 9
        // must not reach the invoice.
        Assert.That(resultado.BPL_IDAssignedToInvoice, Is.Not.EqualTo(9));
        Assert.That(resultado.ReserveInvoice, Is.EqualTo(eYesNo.Yes.ToYesNoString()));
    }

    /// <summary>
    /// Plain data for one fake order line, read back through the mocked Lines cursor.
    /// </summary>
    private sealed class LinhaPedido
    {
        public int DocEntry { get; set; }
        public int LineNum { get; set; }
        public string ItemCode { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public double DiscountPercent { get; set; }
        public string Usage { get; set; }
        /// <summary>
        /// Typed object because the values come back through Field.Value, so a test can supply an
        /// int, 0 or null.
        /// </summary>
        public object MeasurementLineId { get; set; }
        public object ContractLineId { get; set; }

        /// <summary>
        /// Empty by default so a line without serials or batches reports Count 0 instead of
        /// throwing; serial tuples feed SystemSerialNumber and InternalSerialNumber, batch tuples
        /// feed BatchNumber and Quantity.
        /// </summary>
        public (int lineNum, string serialNumber)[] Series { get; set; } = [];
        public (string batchNumber, double quantity)[] Lotes { get; set; } = [];
    }

    /// <summary>
    /// A new Field is built on every Item call, so each read sees the value of whichever line is
    /// current at that moment.
    /// </summary>
    private static SAPbobsCOM.Field CriaCampo(object valor)
    {
        var campo = new Mock<SAPbobsCOM.Field>();
        campo.SetupGet(c => c.Value).Returns(valor);
        return campo.Object;
    }

    /// <summary>
    /// Builds an order whose Lines cursor moves with SetCurrentLine, as the DI API's does: every
    /// read of a line, its user fields, serial numbers and batches answers for the current line.
    /// </summary>
    private static SAPbobsCOM.IDocuments CriaPedidoComLinhas(LinhaPedido[] linhas)
    {
        var atual = 0;
        var lines = new Mock<SAPbobsCOM.Document_Lines>();
        lines.SetupGet(l => l.Count).Returns(linhas.Length);
        lines.Setup(l => l.SetCurrentLine(It.IsAny<int>())).Callback<int>(i => atual = i);
        lines.SetupGet(l => l.DocEntry).Returns(() => linhas[atual].DocEntry);
        lines.SetupGet(l => l.LineNum).Returns(() => linhas[atual].LineNum);
        lines.SetupGet(l => l.ItemCode).Returns(() => linhas[atual].ItemCode);
        lines.SetupGet(l => l.Quantity).Returns(() => linhas[atual].Quantity);
        lines.SetupGet(l => l.Price).Returns(() => linhas[atual].Price);
        lines.SetupGet(l => l.DiscountPercent).Returns(() => linhas[atual].DiscountPercent);
        lines.SetupGet(l => l.Usage).Returns(() => linhas[atual].Usage);

        var campos = new Mock<SAPbobsCOM.Fields>();
        campos.Setup(f => f.Item("U_MeasurementLineId")).Returns(() => CriaCampo(linhas[atual].MeasurementLineId));
        campos.Setup(f => f.Item("U_ContractLineId")).Returns(() => CriaCampo(linhas[atual].ContractLineId));
        var userFields = new Mock<SAPbobsCOM.UserFields>();
        userFields.SetupGet(u => u.Fields).Returns(campos.Object);
        lines.SetupGet(l => l.UserFields).Returns(userFields.Object);

        // Serial and batch cursors are not reset when the line changes, so with several lines the
        // serial and batch reads only line up after SetCurrentLine has been called on them.
        var serie = 0;
        var series = new Mock<SAPbobsCOM.SerialNumbers>();
        series.SetupGet(s => s.Count).Returns(() => linhas[atual].Series.Length);
        series.Setup(s => s.SetCurrentLine(It.IsAny<int>())).Callback<int>(i => serie = i);
        series.SetupGet(s => s.SystemSerialNumber).Returns(() => linhas[atual].Series[serie].lineNum);
        series.SetupGet(s => s.InternalSerialNumber).Returns(() => linhas[atual].Series[serie].serialNumber);
        lines.SetupGet(l => l.SerialNumbers).Returns(series.Object);

        var lote = 0;
        var lotes = new Mock<SAPbobsCOM.DiBatchNumbers>();
        lotes.SetupGet(b => b.Count).Returns(() => linhas[atual].Lotes.Length);
        lotes.Setup(b => b.SetCurrentLine(It.IsAny<int>())).Callback<int>(i => lote = i);
        lotes.SetupGet(b => b.BatchNumber).Returns(() => linhas[atual].Lotes[lote].batchNumber);
        lotes.SetupGet(b => b.Quantity).Returns(() => linhas[atual].Lotes[lote].quantity);
        lines.SetupGet(l => l.BatchNumbers).Returns(lotes.Object);

        var pedido = new Mock<SAPbobsCOM.IDocuments>();
        pedido.SetupGet(d => d.Lines).Returns(lines.Object);
        return pedido.Object;
    }

    [Test]
    public void CreateMarketingDocumentLinesFromDocument_DeveAplicarTaxaENaoInformarConta_QuandoFaturarEmMoedaDoSistemaSemLancamento()
    {
        SAPbobsCOM.IDocuments pedido = CriaPedidoComLinhas(
        [
            new LinhaPedido
            {
                DocEntry = 55,
                ItemCode = "ITEM1",
                Quantity = 1,
                Price = 10.1234567,
                Usage = "9",
                MeasurementLineId = 0,
                ContractLineId = null
            }
        ]);
        // With Rate 5 and billing in system currency, the test expects the price to be converted
        // and rounded to six decimals: 10.1234567 × 5 = 50.6172835, expected as 50.617284. TransId
        // 0 is the case in which Account must not reach the line.
        var billing = new Billing { Rate = 5m, TransId = 0, Account = "1.1.01" };
        var contract = new Contract { BillinginSystemCurrency = true };
        var lineNum = 0;
        var sut = CriaSut();

        List<IMarketingDocumentLine> resultado = sut.CreateMarketingDocumentLinesFromDocument(
            new MarketingDocument(), pedido, billing, contract, new Setting { BillingSystemCurrency = true }, ref lineNum);

        Assert.That(resultado[0].UnitPrice, Is.EqualTo(50.617284m));
        Assert.That(resultado[0].AccountCode, Is.Null.Or.Empty);
        // MeasurementLineId 0 is expected to mean no measurement line, so the tax repository must
        // never be queried.
        _measurementLineTaxRepositoryMock.Verify(r => r.GetByMeasurementLineId(It.IsAny<int>()), Times.Never);
    }

    [Test]
    public void CreateMarketingDocumentLinesFromDocument_NaoDeveMarcarRetencao_QuandoLinhaDaMedicaoNaoPossuirImpostos()
    {
        SAPbobsCOM.IDocuments pedido = CriaPedidoComLinhas(
        [
            new LinhaPedido
            {
                // MeasurementLineId 13 is looked up once; the default setup returns no taxes for
                // it.
                DocEntry = 55,
                ItemCode = "ITEM1",
                Quantity = 1,
                Price = 10,
                Usage = "9",
                MeasurementLineId = 13,
                ContractLineId = 0
            }
        ]);
        // Kept in a variable because the withholding tax lines are checked on the invoice itself,
        // not on the returned line.
        var nota = new MarketingDocument();
        var lineNum = 0;
        var sut = CriaSut();

        List<IMarketingDocumentLine> resultado = sut.CreateMarketingDocumentLinesFromDocument(
            nota, pedido, new Billing(), new Contract(), new Setting(), ref lineNum);

        // Is.Not accepts an empty value or No; only Yes would mean withholding was applied without
        // any tax.
        Assert.That(resultado[0].WTLiable, Is.Not.EqualTo(eYesNo.Yes.ToYesNoString()));
        Assert.That(nota.WithholdingTaxLines, Is.Empty);
        _measurementLineTaxRepositoryMock.Verify(r => r.GetByMeasurementLineId(13), Times.Once);
    }

    [Test]
    public void CreateMarketingDocumentLinesFromDocument_DeveRetornarListaVazia_QuandoPedidoNaoPossuirLinhas()
    {
        // With zero lines the cursor getters are never read; reading linhas[0] on an empty array
        // would throw.
        SAPbobsCOM.IDocuments pedido = CriaPedidoComLinhas([]);
        var lineNum = 3;
        var sut = CriaSut();

        List<IMarketingDocumentLine> resultado = sut.CreateMarketingDocumentLinesFromDocument(
            new MarketingDocument(), pedido, new Billing(), new Contract(), new Setting(), ref lineNum);

        Assert.That(resultado, Is.Empty);
        // lineNum is passed by ref and starts at 3, so the test expects the shared counter to
        // advance only when a line is produced.
        Assert.That(lineNum, Is.EqualTo(3));
    }

    [Test]
    public void FillUserFields_DevePreencherCamposDoContratoEMedicao_QuandoTodasAsLinhasForemDaMesmaMedicao()
    {
        var contractFields = new List<UserFieldD> { new() { FieldName = "U_CONTR" } };
        var measurementFields = new List<UserFieldD> { new() { FieldName = "U_MSR" } };
        // Two lines share measurement 10, both of type Measurement; each field list is expected to
        // be applied exactly once, so the repeated measurement must not cause a second fill.
        var billing = new Billing
        {
            Lines =
            [
                new BillingLine { MeasurementId = 10, BillingTypeEnum = BillingTypeEnum.Measurement },
                new BillingLine { MeasurementId = 10, BillingTypeEnum = BillingTypeEnum.Measurement }
            ]
        };

        _contractServiceMock.Setup(s => s.GetUserFieldsWithValue(1, eYesNo.Yes))
            .Returns(contractFields);
        _measurementServiceMock.Setup(s => s.GetUserFieldsWithValueFromMeasurement(10, eYesNo.Yes))
            .Returns(measurementFields);

        var document = new MarketingDocument();
        var contractBilling = CriaSut();
        // The ids 1 and 10 are the ones the contract and measurement setups above answer to.
        contractBilling.FillUserFields(document, billing, 1, 10);

        // Verify compares the document and list by reference, so the call must pass exactly the
        // instances the mocks returned.
        _userFieldDServiceMock.Verify(
            s => s.FillDocumentByUserFields(document, contractFields),
            Times.Once
        );
        _userFieldDServiceMock.Verify(
            s => s.FillDocumentByUserFields(document, measurementFields),
            Times.Once
        );
    }

    [Test]
    public void FillUserFields_DevePreencherSomenteCamposDoContrato_QuandoLinhaNaoForFaturamentoPorMedicao()
    {
        // The line has MeasurementId set but is of type Installment, so the test expects the
        // billing type, not the presence of an id, to decide whether measurement fields are
        // fetched.
        var billing = new Billing
        {
            Lines =
            [
                new BillingLine { MeasurementId = 10, BillingTypeEnum = BillingTypeEnum.Installment }
            ]
        };
        var contractBilling = CriaSut();

        contractBilling.FillUserFields(new MarketingDocument(), billing, 1, 10);

        // Only the measurement lookup is verified; the contract lookup returns Moq's default,
        // since no setup exists for it here.
        _measurementServiceMock.Verify(
            s => s.GetUserFieldsWithValueFromMeasurement(It.IsAny<int>(), It.IsAny<eYesNo>()),
            Times.Never
        );
    }
}
