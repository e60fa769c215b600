/*
 * Unit tests pin down what ServiceLayerDocumentBuilder.CreateDocument returns when it turns a
 * MarketingDocument into a Service Layer document for a given path. Each test makes its own
 * builder and input, calls CreateDocument once and asserts on the returned object; the three
 * read-only dates are the only values the tests share. The tests cover header and line field
 * mapping, and they check that unset, whitespace or default inputs come out as null or as empty
 * collections. They also check how document-level withholding tax, serial and batch entries are
 * placed on lines chosen by zero-based index, and how user fields are named, converted, skipped or
 * overwritten. Private helpers at the end build filled or minimal inputs.
 */
using System;
using System.Data;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using ContractOne.Domain.ServiceLayer.Documents.Services;
using ContractOne.Domain.ServiceLayer.Paths.Enums;
using NUnit.Framework;
using ContractOne.Domain.Contracts;

namespace ContractOne.Tests.Domain.ServiceLayer.Documents.Services;

/// <summary>
/// Every test creates its own ServiceLayerDocumentBuilder, so no test depends on a builder instance
/// used by another.
/// </summary>
[TestFixture]
public class ServiceLayerDocumentBuilderTests
{
    /// <summary>
    /// Three distinct dates, so that any mix-up between DocDate, DocDueDate and TaxDate during
    /// mapping makes the header test fail; DocDate is also reused as the value in the DateTime user
    /// field test.
    /// </summary>
    private static readonly DateTime DocDate = new DateTime(2026, 9, 1);
    private static readonly DateTime DocDueDate = new DateTime(2026, 9, 30);
    private static readonly DateTime TaxDate = new DateTime(2026, 9, 2);

    /// <summary>
    /// Path comes from the second argument, not from the document, so even an empty
    /// MarketingDocument yields the requested path.
    /// </summary>
    [Test]
    public void CreateDocument_DeveDefinirPathInformado_QuandoDocumentoForCriado()
    {
        var sut = new ServiceLayerDocumentBuilder();

        var result = sut.CreateDocument(new MarketingDocument(), ServiceLayerPathEntities.Invoices);

        Assert.That(result.Path, Is.EqualTo(ServiceLayerPathEntities.Invoices));
    }

    /// <summary>
    /// U_CreatedBy is expected to be set even on an empty input, to the int value of
    /// SourceApplicationEnum.ContractPlus, whichever path is passed.
    /// </summary>
    [Test]
    public void CreateDocument_DeveDefinirCreatedByComoContractPlus_QuandoDocumentoForCriado()
    {
        var sut = new ServiceLayerDocumentBuilder();

        var result = sut.CreateDocument(new MarketingDocument(), ServiceLayerPathEntities.Orders);

        Assert.That(result.U_CreatedBy, Is.EqualTo((int)SourceApplicationEnum.ContractPlus));
    }

    /// <summary>
    /// The enum is turned into a one-letter code: dDocument_Items gives "I" and dDocument_Service
    /// gives "S". The default-header test below expects DocType to be null when the enum is left at
    /// its default.
    /// </summary>
    [TestCase(eDocType.dDocument_Items, "I")]
    [TestCase(eDocType.dDocument_Service, "S")]
    public void CreateDocument_DeveMapearDocType_QuandoTipoDoDocumentoForInformado(eDocType docType, string docTypeEsperado)
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = new MarketingDocument
        {
            BoDocumentTypesEnum = docType
        };

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DocType, Is.EqualTo(docTypeEsperado));
    }

    /// <summary>
    /// Every header field gets a distinct value so that a value copied into the wrong property is
    /// caught. Names differ in one place: ReserveInvoice on the input is read back as Reserve on
    /// the output.
    /// </summary>
    [Test]
    public void CreateDocument_DeveMapearTodosOsCamposDoCabecalho_QuandoCamposEstiveremPreenchidos()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentPreenchido();

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        // Assert.Multiple reports all mismatching fields in one run instead of stopping at the
        // first failure, which matters with this many fields.
        Assert.Multiple(() =>
        {
            Assert.That(result.CardCode, Is.EqualTo("C0001"));
            Assert.That(result.CardName, Is.EqualTo("Cliente Teste"));
            Assert.That(result.DocDueDate, Is.EqualTo(DocDueDate));
            Assert.That(result.DocDate, Is.EqualTo(DocDate));
            Assert.That(result.TaxDate, Is.EqualTo(TaxDate));
            Assert.That(result.DiscountPercent, Is.EqualTo(12.5d));
            Assert.That(result.Comments, Is.EqualTo("Comentário"));
            Assert.That(result.Confirmed, Is.EqualTo("tYES"));
            Assert.That(result.Pick, Is.EqualTo("tNO"));
            // Reserve is fed from ReserveInvoice in the filled helper; both are "tYES", so the
            // assertion holds only if that mapping is made.
            Assert.That(result.Reserve, Is.EqualTo("tYES"));
            Assert.That(result.OpeningRemarks, Is.EqualTo("Abertura"));
            Assert.That(result.ClosingRemarks, Is.EqualTo("Encerramento"));
            Assert.That(result.SalesPersonCode, Is.EqualTo(3));
            Assert.That(result.ContactPersonCode, Is.EqualTo(4));
            Assert.That(result.DocCurrency, Is.EqualTo("USD"));
            Assert.That(result.Project, Is.EqualTo("PRJ01"));
            Assert.That(result.PaymentMethod, Is.EqualTo("BOLETO"));
            Assert.That(result.PaymentGroupCode, Is.EqualTo(5));
            Assert.That(result.GroupNumber, Is.EqualTo(6));
            Assert.That(result.PayToCode, Is.EqualTo("COBRANCA"));
            Assert.That(result.ShipToCode, Is.EqualTo("ENTREGA"));
            Assert.That(result.BPL_IDAssignedToInvoice, Is.EqualTo(7));
            Assert.That(result.AttachmentEntry, Is.EqualTo(8));
            Assert.That(result.SequenceCode, Is.EqualTo(9));
            Assert.That(result.SequenceSerial, Is.EqualTo(10));
            Assert.That(result.SeriesString, Is.EqualTo("A1"));
            Assert.That(result.SequenceModel, Is.EqualTo("39"));
            Assert.That(result.Series, Is.EqualTo(11));
            Assert.That(result.U_ContractId, Is.EqualTo(12));
            Assert.That(result.U_MeasureId, Is.EqualTo(13));
            Assert.That(result.U_InstallmentId, Is.EqualTo(14));
            Assert.That(result.U_InstallmentSeq, Is.EqualTo(15));
            Assert.That(result.U_DocumentSboType, Is.EqualTo(16));
            Assert.That(result.U_C1_IntegrationKey, Is.EqualTo(17));
            Assert.That(result.U_C1_IntegrationType, Is.EqualTo(18));
            Assert.That(result.U_TX_CodCei, Is.EqualTo("CEI01"));
            Assert.That(result.U_IV_Juros, Is.EqualTo(1.5m));
            Assert.That(result.U_IV_Multa, Is.EqualTo(2.5m));
            Assert.That(result.U_Source_Id_NF, Is.EqualTo(19));
            Assert.That(result.U_IB_Banco, Is.EqualTo("001"));
            Assert.That(result.U_IB_Agencia, Is.EqualTo("1234"));
            Assert.That(result.U_IB_Conta, Is.EqualTo("56789"));
        });
    }

    /// <summary>
    /// A default MarketingDocument must produce a document where every optional header scalar is
    /// null and every collection is present but empty, so unset input never shows up as a zero or
    /// an empty string.
    /// </summary>
    [Test]
    public void CreateDocument_DeveManterValoresPadraoDoCabecalho_QuandoCamposEstiveremVaziosOuZerados()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = new MarketingDocument();

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.Multiple(() =>
        {
            // DocType stays null when BoDocumentTypesEnum keeps its default, unlike the explicit
            // Items and Service cases above.
            Assert.That(result.DocType, Is.Null);
            Assert.That(result.CardCode, Is.Null);
            Assert.That(result.CardName, Is.Null);
            Assert.That(result.DocDueDate, Is.Null);
            Assert.That(result.DocDate, Is.Null);
            Assert.That(result.TaxDate, Is.Null);
            Assert.That(result.DiscountPercent, Is.Null);
            Assert.That(result.Comments, Is.Null);
            Assert.That(result.Confirmed, Is.Null);
            Assert.That(result.Pick, Is.Null);
            Assert.That(result.Reserve, Is.Null);
            Assert.That(result.OpeningRemarks, Is.Null);
            Assert.That(result.ClosingRemarks, Is.Null);
            Assert.That(result.SalesPersonCode, Is.Null);
            Assert.That(result.ContactPersonCode, Is.Null);
            Assert.That(result.DocCurrency, Is.Null);
            Assert.That(result.Project, Is.Null);
            Assert.That(result.PaymentMethod, Is.Null);
            Assert.That(result.PaymentGroupCode, Is.Null);
            Assert.That(result.GroupNumber, Is.Null);
            Assert.That(result.PayToCode, Is.Null);
            Assert.That(result.ShipToCode, Is.Null);
            Assert.That(result.BPL_IDAssignedToInvoice, Is.Null);
            Assert.That(result.AttachmentEntry, Is.Null);
            Assert.That(result.SequenceCode, Is.Null);
            Assert.That(result.SequenceSerial, Is.Null);
            Assert.That(result.SeriesString, Is.Null);
            Assert.That(result.SequenceModel, Is.Null);
            Assert.That(result.Series, Is.Null);
            Assert.That(result.U_ContractId, Is.Null);
            Assert.That(result.U_MeasureId, Is.Null);
            Assert.That(result.U_InstallmentId, Is.Null);
            Assert.That(result.U_InstallmentSeq, Is.Null);
            Assert.That(result.U_DocumentSboType, Is.Null);
            Assert.That(result.U_C1_IntegrationKey, Is.Null);
            Assert.That(result.U_C1_IntegrationType, Is.Null);
            Assert.That(result.U_TX_CodCei, Is.Null);
            Assert.That(result.U_IV_Juros, Is.Null);
            Assert.That(result.U_IV_Multa, Is.Null);
            Assert.That(result.U_Source_Id_NF, Is.Null);
            Assert.That(result.U_IB_Banco, Is.Null);
            Assert.That(result.U_IB_Agencia, Is.Null);
            Assert.That(result.U_IB_Conta, Is.Null);
            // The collections are expected to exist and be empty, not to be null, so callers can
            // enumerate them without checks.
            Assert.That(result.UserDefinedFields, Is.Empty);
            Assert.That(result.DocumentLines, Is.Empty);
            Assert.That(result.DownPaymentsToDraw, Is.Empty);
            // TaxExtension is null when the input has none; compare the test further down, where
            // an empty extension object still yields a non-null one.
            Assert.That(result.TaxExtension, Is.Null);
        });
    }

    /// <summary>
    /// The currency value "##" must not reach DocCurrency, whereas "USD" in the filled header test
    /// does; the value is filtered and not copied as is.
    /// </summary>
    [Test]
    public void CreateDocument_NaoDeveMapearDocCurrency_QuandoMoedaForAMoedaPadrao()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = new MarketingDocument
        {
            DocCurrency = "##"
        };

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DocCurrency, Is.Null);
    }

    /// <summary>
    /// Line mapping with every field set. The Has.Count assertion comes before the index access so
    /// that a missing line fails with a clear message instead of an index exception.
    /// </summary>
    [Test]
    public void CreateDocument_DeveMapearTodosOsCamposDaLinha_QuandoCamposEstiveremPreenchidos()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = new MarketingDocument();
        marketingDocument.Lines.Add(CriarMarketingDocumentLinePreenchida());

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DocumentLines, Has.Count.EqualTo(1));
        var line = result.DocumentLines[0];

        Assert.Multiple(() =>
        {
            Assert.That(line.BaseEntry, Is.EqualTo(100));
            Assert.That(line.BaseLine, Is.EqualTo(2));
            // BaseType is compared with the int value of eDocObjectType.oOrders, so the enum held
            // in BaseTypeEnum is expected as its numeric code.
            Assert.That(line.BaseType, Is.EqualTo((int)eDocObjectType.oOrders));
            Assert.That(line.ItemCode, Is.EqualTo("ITEM01"));
            Assert.That(line.ItemDescription, Is.EqualTo("Item Teste"));
            Assert.That(line.Quantity, Is.EqualTo(3d));
            // The decimal inputs carry seven decimals and the expected doubles six, each rounded
            // at the sixth place: 10.1234567 becomes 10.123457 (the trailing 7 rounds up),
            // 5.1234567 becomes 5.123457 and 30.3703714 becomes 30.370371 (the trailing 4 rounds
            // down). Plain truncation would give 10.123456 and fail.
            Assert.That(line.UnitPrice, Is.EqualTo(10.123457d));
            Assert.That(line.DiscountPercent, Is.EqualTo(5.123457d));
            Assert.That(line.LineTotal, Is.EqualTo(30.370371d));
            Assert.That(line.ProjectCode, Is.EqualTo("PRJ01"));
            Assert.That(line.WarehouseCode, Is.EqualTo("WHS01"));
            Assert.That(line.MeasureUnit, Is.EqualTo("UN"));
            // The input property WTLiable is read back as WtLiable on the output line; the two
            // names differ only in case.
            Assert.That(line.WtLiable, Is.EqualTo("tYES"));
            Assert.That(line.FreeText, Is.EqualTo("Texto livre"));
            Assert.That(line.Usage, Is.EqualTo(9));
            Assert.That(line.SalesPersonCode, Is.EqualTo(4));
            Assert.That(line.AccountCode, Is.EqualTo("1.1.01"));
            Assert.That(line.TaxCode, Is.EqualTo("ISS"));
            Assert.That(line.CFOPCode, Is.EqualTo("5933"));
            Assert.That(line.CSTCode, Is.EqualTo("00"));
            Assert.That(line.CostingCode, Is.EqualTo("CC1"));
            Assert.That(line.CostingCode2, Is.EqualTo("CC2"));
            Assert.That(line.CostingCode3, Is.EqualTo("CC3"));
            Assert.That(line.CostingCode4, Is.EqualTo("CC4"));
            Assert.That(line.CostingCode5, Is.EqualTo("CC5"));
            Assert.That(line.U_ContractLineId, Is.EqualTo(21));
            Assert.That(line.U_MeasurementLineId, Is.EqualTo(22));
            Assert.That(line.U_MsrApportmntId, Is.EqualTo(23));
            Assert.That(line.U_LineItemDesc, Is.EqualTo("Descrição da linha"));
            Assert.That(line.U_SegRecDLO, Is.EqualTo("SEG01"));
        });
    }

    /// <summary>
    /// A default-constructed line still produces exactly one output line, with scalars cleared and
    /// all four child collections empty.
    /// </summary>
    [Test]
    public void CreateDocument_DeveManterValoresPadraoDaLinha_QuandoCamposEstiveremVaziosOuZerados()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = new MarketingDocument();
        marketingDocument.Lines.Add(new MarketingDocumentLine());

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DocumentLines, Has.Count.EqualTo(1));
        var line = result.DocumentLines[0];

        Assert.Multiple(() =>
        {
            Assert.That(line.BaseEntry, Is.Null);
            // BaseLine is the only field in this list expected as 0 on a default line; every other
            // scalar is expected to be null.
            Assert.That(line.BaseLine, Is.EqualTo(0));
            Assert.That(line.BaseType, Is.Null);
            Assert.That(line.ItemCode, Is.Null);
            Assert.That(line.ItemDescription, Is.Null);
            Assert.That(line.Quantity, Is.Null);
            Assert.That(line.UnitPrice, Is.Null);
            Assert.That(line.DiscountPercent, Is.Null);
            Assert.That(line.LineTotal, Is.Null);
            Assert.That(line.ProjectCode, Is.Null);
            Assert.That(line.WarehouseCode, Is.Null);
            Assert.That(line.MeasureUnit, Is.Null);
            Assert.That(line.WtLiable, Is.Null);
            Assert.That(line.FreeText, Is.Null);
            Assert.That(line.Usage, Is.Null);
            Assert.That(line.SalesPersonCode, Is.Null);
            Assert.That(line.AccountCode, Is.Null);
            Assert.That(line.TaxCode, Is.Null);
            Assert.That(line.CFOPCode, Is.Null);
            Assert.That(line.CSTCode, Is.Null);
            Assert.That(line.CostingCode, Is.Null);
            Assert.That(line.CostingCode2, Is.Null);
            Assert.That(line.CostingCode3, Is.Null);
            Assert.That(line.CostingCode4, Is.Null);
            Assert.That(line.CostingCode5, Is.Null);
            Assert.That(line.U_ContractLineId, Is.Null);
            Assert.That(line.U_MeasurementLineId, Is.Null);
            Assert.That(line.U_MsrApportmntId, Is.Null);
            Assert.That(line.U_LineItemDesc, Is.Null);
            Assert.That(line.U_SegRecDLO, Is.Null);
            Assert.That(line.UserDefinedFields, Is.Empty);
            Assert.That(line.WithholdingTaxLines, Is.Empty);
            Assert.That(line.SerialNumbers, Is.Empty);
            Assert.That(line.BatchNumbers, Is.Empty);
        });
    }

    /// <summary>
    /// Whitespace-only costing codes count as empty: "   " in all five dimensions is expected to
    /// leave every CostingCode null rather than carry blanks through.
    /// </summary>
    [Test]
    public void CreateDocument_NaoDeveMapearCentrosDeCusto_QuandoCentrosDeCustoForemApenasEspacos()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = new MarketingDocument();
        marketingDocument.Lines.Add(new MarketingDocumentLine
        {
            CostingCode = "   ",
            CostingCode2 = "   ",
            CostingCode3 = "   ",
            CostingCode4 = "   ",
            CostingCode5 = "   "
        });

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);
        var line = result.DocumentLines[0];

        Assert.Multiple(() =>
        {
            Assert.That(line.CostingCode, Is.Null);
            Assert.That(line.CostingCode2, Is.Null);
            Assert.That(line.CostingCode3, Is.Null);
            Assert.That(line.CostingCode4, Is.Null);
            Assert.That(line.CostingCode5, Is.Null);
        });
    }

    /// <summary>
    /// Lines must keep their input order, because withholding tax, serial and batch entries pick
    /// their target line by position.
    /// </summary>
    [Test]
    public void CreateDocument_DeveManterOrdemDasLinhas_QuandoHouverMaisDeUmaLinha()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = new MarketingDocument();
        marketingDocument.Lines.Add(new MarketingDocumentLine { ItemCode = "ITEM01" });
        marketingDocument.Lines.Add(new MarketingDocumentLine { ItemCode = "ITEM02" });

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DocumentLines, Has.Count.EqualTo(2));
        Assert.That(result.DocumentLines[0].ItemCode, Is.EqualTo("ITEM01"));
        Assert.That(result.DocumentLines[1].ItemCode, Is.EqualTo("ITEM02"));
    }

    /// <summary>
    /// Down payment mapping: DocEntry 55 and AmountToDraw 150.75m are read back as 55 and 150.75.
    /// </summary>
    [Test]
    public void CreateDocument_DeveMapearAdiantamentos_QuandoCamposEstiveremPreenchidos()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = new MarketingDocument();
        marketingDocument.DownPayments.Add(new MarketingDocumentDownPayment
        {
            DocEntry = 55,
            AmountToDraw = 150.75m
        });

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DownPaymentsToDraw, Has.Count.EqualTo(1));
        Assert.That(result.DownPaymentsToDraw[0].DocEntry, Is.EqualTo(55));
        Assert.That(result.DownPaymentsToDraw[0].AmountToDraw, Is.EqualTo(150.75d));
    }

    /// <summary>
    /// A default-constructed down payment still yields one entry, with DocEntry and AmountToDraw
    /// null, so the number of entries is kept even when their fields are unset.
    /// </summary>
    [Test]
    public void CreateDocument_DeveManterValoresPadraoDoAdiantamento_QuandoCamposEstiveremZerados()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = new MarketingDocument();
        marketingDocument.DownPayments.Add(new MarketingDocumentDownPayment());

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DownPaymentsToDraw, Has.Count.EqualTo(1));
        Assert.That(result.DownPaymentsToDraw[0].DocEntry, Is.Null);
        Assert.That(result.DownPaymentsToDraw[0].AmountToDraw, Is.Null);
    }

    /// <summary>
    /// TaxExtension is copied into a new output object; MainUsage 16 and Incoterms "CIF" are
    /// expected unchanged.
    /// </summary>
    [Test]
    public void CreateDocument_DeveMapearTaxExtension_QuandoCamposEstiveremPreenchidos()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = new MarketingDocument
        {
            TaxExtension = new MarketingDocumentTaxExtension
            {
                MainUsage = 16,
                Incoterms = "CIF"
            }
        };

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.TaxExtension, Is.Not.Null);
        Assert.That(result.TaxExtension.MainUsage, Is.EqualTo(16));
        Assert.That(result.TaxExtension.Incoterms, Is.EqualTo("CIF"));
    }

    /// <summary>
    /// An extension object that exists but is empty still produces a non-null TaxExtension whose
    /// fields are null. Whether the input object is present, not what it holds, decides whether the
    /// output has one.
    /// </summary>
    [Test]
    public void CreateDocument_DeveCriarTaxExtensionComValoresPadrao_QuandoCamposEstiveremVaziosOuZerados()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = new MarketingDocument
        {
            TaxExtension = new MarketingDocumentTaxExtension()
        };

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.TaxExtension, Is.Not.Null);
        Assert.That(result.TaxExtension.MainUsage, Is.Null);
        Assert.That(result.TaxExtension.Incoterms, Is.Null);
    }

    /// <summary>
    /// Withholding tax entries sit on the document, not on lines; Doc1LineNum picks the target line
    /// by zero-based position. With two lines and Doc1LineNum 1, the entry lands on the second line
    /// and the same number reappears as LineNum.
    /// </summary>
    [Test]
    public void CreateDocument_DeveAdicionarImpostoRetidoNaLinhaCorrespondente_QuandoCamposEstiveremPreenchidos()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComLinhas(2);
        marketingDocument.WithholdingTaxLines.Add(new MarketingDocumentWithholdingTaxLine
        {
            Doc1LineNum = 1,
            WTCode = "IRRF",
            TaxableAmount = 1000,
            WTAmount = 15
        });

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        // The first line stays empty, which shows the entry is attached only to the indexed line
        // and not copied to every line.
        Assert.That(result.DocumentLines[0].WithholdingTaxLines, Is.Empty);
        Assert.That(result.DocumentLines[1].WithholdingTaxLines, Has.Count.EqualTo(1));

        var withholdingTax = result.DocumentLines[1].WithholdingTaxLines[0];
        Assert.Multiple(() =>
        {
            Assert.That(withholdingTax.LineNum, Is.EqualTo(1));
            Assert.That(withholdingTax.WTCode, Is.EqualTo("IRRF"));
            // TaxableAmount 1000 and WTAmount 15 are compared as numbers, 1000 and 15.
            Assert.That(withholdingTax.TaxableAmount, Is.EqualTo(1000d));
            Assert.That(withholdingTax.WTAmount, Is.EqualTo(15d));
        });
    }

    /// <summary>
    /// Doc1LineNum 0 on a one-line document targets the first line; LineNum is expected to be 0
    /// while the unset code and amounts stay null.
    /// </summary>
    [Test]
    public void CreateDocument_DeveManterValoresPadraoDoImpostoRetido_QuandoCamposEstiveremVaziosOuZerados()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComLinhas(1);
        marketingDocument.WithholdingTaxLines.Add(new MarketingDocumentWithholdingTaxLine
        {
            Doc1LineNum = 0
        });

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DocumentLines[0].WithholdingTaxLines, Has.Count.EqualTo(1));

        var withholdingTax = result.DocumentLines[0].WithholdingTaxLines[0];
        Assert.Multiple(() =>
        {
            Assert.That(withholdingTax.LineNum, Is.EqualTo(0));
            Assert.That(withholdingTax.WTCode, Is.Null);
            Assert.That(withholdingTax.TaxableAmount, Is.Null);
            Assert.That(withholdingTax.WTAmount, Is.Null);
        });
    }

    /// <summary>
    /// Indices outside 0 to Lines.Count - 1 are dropped. With one line, -1 is below the range, 1
    /// equals the count and 5 is past it, so no entry is attached and no exception is expected,
    /// since the test goes on to read the line.
    /// </summary>
    [TestCase(-1)]
    [TestCase(1)]
    [TestCase(5)]
    public void CreateDocument_DeveIgnorarImpostoRetido_QuandoIndiceDaLinhaForInvalido(int lineIndex)
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComLinhas(1);
        marketingDocument.WithholdingTaxLines.Add(new MarketingDocumentWithholdingTaxLine
        {
            Doc1LineNum = lineIndex,
            WTCode = "IRRF"
        });

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DocumentLines[0].WithholdingTaxLines, Is.Empty);
    }

    /// <summary>
    /// With no lines at all, even index 0 is out of range; the call must finish without throwing,
    /// and that is all this test asserts.
    /// </summary>
    [Test]
    public void CreateDocument_DeveIgnorarImpostoRetido_QuandoDocumentoNaoPossuirLinhas()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = new MarketingDocument();
        marketingDocument.WithholdingTaxLines.Add(new MarketingDocumentWithholdingTaxLine
        {
            Doc1LineNum = 0,
            WTCode = "IRRF"
        });

        // The call is wrapped in a TestDelegate so Assert.DoesNotThrow can observe an exception
        // rather than have it end the test as an error.
        TestDelegate act = () =>
            sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.DoesNotThrow(act);
    }

    /// <summary>
    /// Serial numbers follow the same index rule through BaseLineNumber. That number both picks the
    /// target line and is kept on the output entry, so with two lines and index 1 only the second
    /// line gets the serial.
    /// </summary>
    [Test]
    public void CreateDocument_DeveAdicionarNumeroDeSerieNaLinhaCorrespondente_QuandoCamposEstiveremPreenchidos()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComLinhas(2);
        marketingDocument.SerialNumbers.Add(new MarketingDocumentSerialNumber
        {
            BaseLineNumber = 1,
            SystemSerialNumber = 77,
            InternalSerialNumber = "SN-001"
        });

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DocumentLines[0].SerialNumbers, Is.Empty);
        Assert.That(result.DocumentLines[1].SerialNumbers, Has.Count.EqualTo(1));

        var serial = result.DocumentLines[1].SerialNumbers[0];
        Assert.Multiple(() =>
        {
            Assert.That(serial.BaseLineNumber, Is.EqualTo(1));
            Assert.That(serial.SystemSerialNumber, Is.EqualTo(77));
            Assert.That(serial.InternalSerialNumber, Is.EqualTo("SN-001"));
        });
    }

    /// <summary>
    /// Index 0 on a one-line document attaches a serial entry even when its system and internal
    /// numbers are unset; those come back null.
    /// </summary>
    [Test]
    public void CreateDocument_DeveManterValoresPadraoDoNumeroDeSerie_QuandoCamposEstiveremVaziosOuZerados()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComLinhas(1);
        marketingDocument.SerialNumbers.Add(new MarketingDocumentSerialNumber
        {
            BaseLineNumber = 0
        });

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DocumentLines[0].SerialNumbers, Has.Count.EqualTo(1));

        var serial = result.DocumentLines[0].SerialNumbers[0];
        Assert.Multiple(() =>
        {
            Assert.That(serial.BaseLineNumber, Is.EqualTo(0));
            Assert.That(serial.SystemSerialNumber, Is.Null);
            Assert.That(serial.InternalSerialNumber, Is.Null);
        });
    }

    /// <summary>
    /// The same out-of-range indices as in the withholding tax test (-1, 1 and 5 against one line)
    /// must leave the line's SerialNumbers empty.
    /// </summary>
    [TestCase(-1)]
    [TestCase(1)]
    [TestCase(5)]
    public void CreateDocument_DeveIgnorarNumeroDeSerie_QuandoIndiceDaLinhaForInvalido(int lineIndex)
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComLinhas(1);
        marketingDocument.SerialNumbers.Add(new MarketingDocumentSerialNumber
        {
            BaseLineNumber = lineIndex,
            InternalSerialNumber = "SN-001"
        });

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DocumentLines[0].SerialNumbers, Is.Empty);
    }

    /// <summary>
    /// Batch entries are routed by BaseLineNumber in the same way; BatchNumber and a Quantity of
    /// 3.5 are read back on the second line only.
    /// </summary>
    [Test]
    public void CreateDocument_DeveAdicionarLoteNaLinhaCorrespondente_QuandoCamposEstiveremPreenchidos()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComLinhas(2);
        marketingDocument.BatchNumbers.Add(new MarketingDocumentBatchNumber
        {
            BaseLineNumber = 1,
            BatchNumber = "LOTE-001",
            Quantity = 3.5
        });

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DocumentLines[0].BatchNumbers, Is.Empty);
        Assert.That(result.DocumentLines[1].BatchNumbers, Has.Count.EqualTo(1));

        var batch = result.DocumentLines[1].BatchNumbers[0];
        Assert.Multiple(() =>
        {
            Assert.That(batch.BaseLineNumber, Is.EqualTo(1));
            Assert.That(batch.BatchNumber, Is.EqualTo("LOTE-001"));
            Assert.That(batch.Quantity, Is.EqualTo(3.5d));
        });
    }

    /// <summary>
    /// A batch entry with only index 0 set is still attached to the first line, with BatchNumber
    /// and Quantity null.
    /// </summary>
    [Test]
    public void CreateDocument_DeveManterValoresPadraoDoLote_QuandoCamposEstiveremVaziosOuZerados()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComLinhas(1);
        marketingDocument.BatchNumbers.Add(new MarketingDocumentBatchNumber
        {
            BaseLineNumber = 0
        });

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DocumentLines[0].BatchNumbers, Has.Count.EqualTo(1));

        var batch = result.DocumentLines[0].BatchNumbers[0];
        Assert.Multiple(() =>
        {
            Assert.That(batch.BaseLineNumber, Is.EqualTo(0));
            Assert.That(batch.BatchNumber, Is.Null);
            Assert.That(batch.Quantity, Is.Null);
        });
    }

    /// <summary>
    /// Out-of-range batch indices are dropped without an exception, matching the rule for
    /// withholding tax and serial entries.
    /// </summary>
    [TestCase(-1)]
    [TestCase(1)]
    [TestCase(5)]
    public void CreateDocument_DeveIgnorarLote_QuandoIndiceDaLinhaForInvalido(int lineIndex)
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComLinhas(1);
        marketingDocument.BatchNumbers.Add(new MarketingDocumentBatchNumber
        {
            BaseLineNumber = lineIndex,
            BatchNumber = "LOTE-001"
        });

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.DocumentLines[0].BatchNumbers, Is.Empty);
    }

    /// <summary>
    /// Header user fields are keyed by FieldName with "U_" put in front, so "DataRef" is read back
    /// under "U_DataRef", and a DateTime value comes back equal to the input.
    /// </summary>
    [Test]
    public void CreateDocument_DeveAdicionarCampoDeUsuarioDateTime_QuandoValorForInformado()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComCampoDeUsuario(DbType.DateTime, "DataRef", DocDate);

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.UserDefinedFields["U_DataRef"], Is.EqualTo(DocDate));
    }

    /// <summary>
    /// For DateTime fields, a null value or an empty string is expected to add no key at all,
    /// rather than a null entry or a default date.
    /// </summary>
    [TestCase(null)]
    [TestCase("")]
    public void CreateDocument_NaoDeveAdicionarCampoDeUsuarioDateTime_QuandoValorForVazio(string fieldValue)
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComCampoDeUsuario(DbType.DateTime, "DataRef", fieldValue);

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.UserDefinedFields, Does.Not.ContainKey("U_DataRef"));
    }

    /// <summary>
    /// Is.TypeOf&lt;decimal&gt; requires the stored object to be exactly a decimal, so storing it
    /// as a double would fail even with the same value.
    /// </summary>
    [Test]
    public void CreateDocument_DeveAdicionarCampoDeUsuarioDecimal_QuandoTipoForDecimal()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComCampoDeUsuario(DbType.Decimal, "Valor", 10.5m);

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.UserDefinedFields["U_Valor"], Is.TypeOf<decimal>().And.EqualTo(10.5m));
    }

    /// <summary>
    /// The input is a boxed long (42L) but the stored value must be a boxed int. Unboxing a boxed
    /// long straight to int throws InvalidCastException, so the value has to be converted
    /// numerically.
    /// </summary>
    [Test]
    public void CreateDocument_DeveAdicionarCampoDeUsuarioInt32_QuandoTipoForInt32()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComCampoDeUsuario(DbType.Int32, "Codigo", 42L);

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.UserDefinedFields["U_Codigo"], Is.TypeOf<int>().And.EqualTo(42));
    }

    /// <summary>
    /// The string "true" is expected to become the bool true, so the text is parsed and not stored
    /// as a string.
    /// </summary>
    [Test]
    public void CreateDocument_DeveAdicionarCampoDeUsuarioBoolean_QuandoTipoForBoolean()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComCampoDeUsuario(DbType.Boolean, "Ativo", "true");

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.UserDefinedFields["U_Ativo"], Is.TypeOf<bool>().And.EqualTo(true));
    }

    /// <summary>
    /// The int 123 is expected as the string "123", so String fields take the text form of the
    /// value whatever its runtime type.
    /// </summary>
    [Test]
    public void CreateDocument_DeveAdicionarCampoDeUsuarioString_QuandoTipoForString()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComCampoDeUsuario(DbType.String, "Observacao", 123);

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.UserDefinedFields["U_Observacao"], Is.TypeOf<string>().And.EqualTo("123"));
    }

    /// <summary>
    /// Guid, Double and Int64 fields are dropped without an exception, which leaves
    /// UserDefinedFields empty. Int64 is rejected here although Int32 is accepted, and Double
    /// although Decimal is accepted.
    /// </summary>
    [TestCase(DbType.Guid)]
    [TestCase(DbType.Double)]
    [TestCase(DbType.Int64)]
    public void CreateDocument_NaoDeveAdicionarCampoDeUsuario_QuandoTipoNaoForSuportado(DbType fieldType)
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = CriarMarketingDocumentComCampoDeUsuario(
            fieldType,
            "NaoSuportado",
            "valor");

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.UserDefinedFields, Is.Empty);
    }

    /// <summary>
    /// Line user fields go to that line's UserDefinedFields with the same "U_" prefix and type
    /// handling, and they do not spill into the header dictionary, which stays empty.
    /// </summary>
    [Test]
    public void CreateDocument_DeveAdicionarCamposDeUsuarioNaLinha_QuandoLinhaPossuirCamposDeUsuario()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = new MarketingDocument();
        var marketingDocumentLine = new MarketingDocumentLine();

        marketingDocumentLine.UserFields.Add(new MarketingDocumentUserField
        {
            FieldType = DbType.String,
            FieldName = "Obs",
            FieldValue = "Linha"
        });

        marketingDocumentLine.UserFields.Add(new MarketingDocumentUserField
        {
            FieldType = DbType.Int32,
            FieldName = "Seq",
            FieldValue = 2
        });

        marketingDocument.Lines.Add(marketingDocumentLine);

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);
        var userDefinedFields = result.DocumentLines[0].UserDefinedFields;

        Assert.That(userDefinedFields, Has.Count.EqualTo(2));
        Assert.That(userDefinedFields["U_Obs"], Is.EqualTo("Linha"));
        Assert.That(userDefinedFields["U_Seq"], Is.EqualTo(2));
        Assert.That(result.UserDefinedFields, Is.Empty);
    }

    /// <summary>
    /// A repeated FieldName overwrites the earlier value instead of adding a second entry or
    /// throwing, so the last field in UserFields wins: "Primeiro" and then "Segundo" leave one key
    /// holding "Segundo".
    /// </summary>
    [Test]
    public void CreateDocument_DeveSobrescreverCampoDeUsuario_QuandoCampoForInformadoMaisDeUmaVez()
    {
        var sut = new ServiceLayerDocumentBuilder();
        var marketingDocument = new MarketingDocument();

        marketingDocument.UserFields.Add(new MarketingDocumentUserField
        {
            FieldType = DbType.String,
            FieldName = "Obs",
            FieldValue = "Primeiro"
        });

        marketingDocument.UserFields.Add(new MarketingDocumentUserField
        {
            FieldType = DbType.String,
            FieldName = "Obs",
            FieldValue = "Segundo"
        });

        var result = sut.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);

        Assert.That(result.UserDefinedFields, Has.Count.EqualTo(1));
        Assert.That(result.UserDefinedFields["U_Obs"], Is.EqualTo("Segundo"));
    }

    /// <summary>
    /// Builds a header where each property has a distinct value, with the ints numbered 3 to 19, so
    /// the mapping test can tell any two fields apart; DocCurrency is "USD", a value the currency
    /// filter lets through.
    /// </summary>
    private static MarketingDocument CriarMarketingDocumentPreenchido()
    {
        return new MarketingDocument
        {
            BoDocumentTypesEnum = eDocType.dDocument_Items,
            CardCode = "C0001",
            CardName = "Cliente Teste",
            DocDueDate = DocDueDate,
            DocDate = DocDate,
            TaxDate = TaxDate,
            DiscountPercent = 12.5m,
            Comments = "Comentário",
            Confirmed = "tYES",
            Pick = "tNO",
            ReserveInvoice = "tYES",
            OpeningRemarks = "Abertura",
            ClosingRemarks = "Encerramento",
            SalesPersonCode = 3,
            ContactPersonCode = 4,
            DocCurrency = "USD",
            Project = "PRJ01",
            PaymentMethod = "BOLETO",
            PaymentGroupCode = 5,
            GroupNumber = 6,
            PayToCode = "COBRANCA",
            ShipToCode = "ENTREGA",
            BPL_IDAssignedToInvoice = 7,
            AttachmentEntry = 8,
            SequenceCode = 9,
            SequenceSerial = 10,
            SeriesString = "A1",
            SequenceModel = "39",
            Series = 11,
            U_ContractId = 12,
            U_MeasureId = 13,
            U_InstallmentId = 14,
            U_InstallmentSeq = 15,
            U_DocumentSboType = 16,
            U_C1_IntegrationKey = 17,
            U_C1_IntegrationType = 18,
            U_TX_CodCei = "CEI01",
            U_IV_Juros = 1.5m,
            U_IV_Multa = 2.5m,
            U_Source_Id_NF = 19,
            U_IB_Banco = "001",
            U_IB_Agencia = "1234",
            U_IB_Conta = "56789"
        };
    }

    /// <summary>
    /// Builds a line with every mapped field set. The three money fields use seven decimals to
    /// exercise the six-decimal rounding, and BaseTypeEnum uses oOrders to check that the enum is
    /// turned into an int.
    /// </summary>
    private static MarketingDocumentLine CriarMarketingDocumentLinePreenchida()
    {
        return new MarketingDocumentLine
        {
            BaseEntry = 100,
            BaseLine = 2,
            BaseTypeEnum = eDocObjectType.oOrders,
            ItemCode = "ITEM01",
            ItemDescription = "Item Teste",
            Quantity = 3,
            UnitPrice = 10.1234567m,
            DiscountPercent = 5.1234567m,
            LineTotal = 30.3703714m,
            ProjectCode = "PRJ01",
            WarehouseCode = "WHS01",
            MeasureUnit = "UN",
            WTLiable = "tYES",
            FreeText = "Texto livre",
            Usage = 9,
            SalesPersonCode = 4,
            AccountCode = "1.1.01",
            TaxCode = "ISS",
            CFOPCode = "5933",
            CSTCode = "00",
            CostingCode = "CC1",
            CostingCode2 = "CC2",
            CostingCode3 = "CC3",
            CostingCode4 = "CC4",
            CostingCode5 = "CC5",
            U_ContractLineId = 21,
            U_MeasurementLineId = 22,
            U_MsrApportmntId = 23,
            U_LineItemDesc = "Descrição da linha",
            U_SegRecDLO = "SEG01"
        };
    }

    /// <summary>
    /// Builds a document with the given number of bare lines whose ItemCode holds the position as
    /// two digits, so 2 gives ITEM00 and ITEM01. The index tests rely on these positions matching
    /// the Lines indices.
    /// </summary>
    private static MarketingDocument CriarMarketingDocumentComLinhas(int quantidadeDeLinhas)
    {
        var marketingDocument = new MarketingDocument();

        for (var index = 0; index < quantidadeDeLinhas; index++)
        {
            marketingDocument.Lines.Add(new MarketingDocumentLine
            {
                ItemCode = $"ITEM{index:00}"
            });
        }

        return marketingDocument;
    }

    /// <summary>
    /// Wraps a single header user field. fieldValue is typed object, so tests can pass a DateTime,
    /// decimal, long, int, string or null to exercise each conversion case.
    /// </summary>
    private static MarketingDocument CriarMarketingDocumentComCampoDeUsuario(
        DbType fieldType,
        string fieldName,
        object fieldValue)
    {
        var marketingDocument = new MarketingDocument();

        marketingDocument.UserFields.Add(new MarketingDocumentUserField
        {
            FieldType = fieldType,
            FieldName = fieldName,
            FieldValue = fieldValue
        });

        return marketingDocument;
    }
}
