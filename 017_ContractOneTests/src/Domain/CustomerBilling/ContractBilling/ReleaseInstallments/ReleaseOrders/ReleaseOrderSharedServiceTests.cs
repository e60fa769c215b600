/*
 * Exercises ReleaseOrderSharedService against Moq mocks of its four dependencies: loading a
 * contract's linked quotation, building the document comment text, copying user fields from
 * contracts, measurements and their lines onto documents, and choosing a document line's unit of
 * measure. Each test builds the service through CriaSut after Setup has replaced every mock. It
 * then arranges mock returns, calls one method, and checks the result or which mock calls happened
 * and how often. Calls with no setup return defaults such as null, and several tests rely on that
 * to reach a failure path.
 */
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.CustomerBilling.ContractBilling.Exceptions;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.Documents.Exceptions;
using ContractOne.Domain.Sbo.Items;
using ContractOne.Domain.Sbo.MeasuresUnits;
using ContractOne.Domain.UserFieldsDoc;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

[TestFixture]
public class ReleaseOrderSharedServiceTests
{
    /// <summary>
    /// Ids used both to arrange inputs and to find them again in results or mock calls.
    /// GrupoUnidadeManual is the unit group given to the item in the SetMeasureUnit test whose name
    /// says the item is manual.
    /// </summary>
    private const int ContratoId = 15;
    private const int CotacaoId = 17;
    private const int FaturamentoId = 29;
    private const int GrupoUnidadeCadastro = 2;
    private const int GrupoUnidadeManual = -1;
    private const int SemCotacaoVinculada = 0;
    private const int UnidadeCadastroId = 7;

    /// <summary>
    /// Recreated before every test, so a Verify call count only sees calls made by that test.
    /// </summary>
    private Mock<IItemService> _itemServiceMock;
    private Mock<IDocumentService> _documentServiceMock;
    private Mock<IUserFieldDService> _userFieldDServiceMock;
    private Mock<IUoMMasterDataService> _uoMMasterDataServiceMock;

    [SetUp]
    public void Setup()
    {
        _itemServiceMock = new Mock<IItemService>();
        _documentServiceMock = new Mock<IDocumentService>();
        _userFieldDServiceMock = new Mock<IUserFieldDService>();
        _uoMMasterDataServiceMock = new Mock<IUoMMasterDataService>();
    }

    /// <summary>
    /// Builds the service over the current mocks. A setup added after this still applies, because
    /// the service holds the mock objects themselves.
    /// </summary>
    private ReleaseOrderSharedService CriaSut() => new(
        _itemServiceMock.Object,
        _documentServiceMock.Object,
        _userFieldDServiceMock.Object,
        _uoMMasterDataServiceMock.Object);

    /// <summary>
    /// Runs with and without a linked quotation. A DocEntrySbo of zero means none, and CotacaoId
    /// means the quotation the mock returns.
    /// </summary>
    [TestCase(false)]
    [TestCase(true)]
    public void GetQuotation_DeveRetornarDocumentoCorrespondente_QuandoContratoPossuirOuNaoCotacao(bool attached)
    {
        var quotation = new Document();

        _documentServiceMock
            .Setup(s => s.GetByKey(CotacaoId, eDocObjectType.oQuotations))
            .Returns(quotation);

        var sut = CriaSut();

        var contract = new Contract
        {
            DocEntrySbo = attached ? CotacaoId : 0,
            ObjTypeSboEnum = eDocObjectType.oQuotations
        };

        var result = sut.GetQuotation(contract);

        // Even with no linked quotation a document must come back. The mock is only set up for
        // CotacaoId, so in that case the document cannot come from that setup.
        Assert.That(result, Is.Not.Null);
        if (attached)
            Assert.That(result, Is.SameAs(quotation));

        // Lines and the tax extension are filled only for a quotation that was actually loaded.
        _documentServiceMock.Verify(s => s.FillLines(quotation), attached ? Times.Once() : Times.Never());
        _documentServiceMock.Verify(s => s.FillTaxExtension(quotation), attached ? Times.Once() : Times.Never());
    }

    [Test]
    public void GetQuotation_DeveLancarExcecao_QuandoCotacaoVinculadaNaoExistir()
    {
        var sut = CriaSut();

        var contract = new Contract
        {
            DocEntrySbo = CotacaoId,
            ObjTypeSboEnum = eDocObjectType.oQuotations
        };

        // GetByKey has no setup here, so the loose mock returns null, and the service must turn
        // that into DocumentNotFoundException.
        TestDelegate action = () => sut.GetQuotation(contract);

        Assert.That(action, Throws.TypeOf<DocumentNotFoundException>());
    }

    [Test]
    public void GetComments_DeveIncluirFaturamentoEContrato_QuandoTipoNaoForPedido()
    {
        var sut = CriaSut();

        // Invoices are not orders, so the comment is expected to hold both the contract id and the
        // billing id, split across lines.
        var result = sut.GetComments(eDocObjectType.oInvoices, ContratoId, FaturamentoId);

        Assert.That(result, Does
            .Contain(ContratoId.ToString())
            .And.Contain(FaturamentoId.ToString())
            .And.Contain(Environment.NewLine));
    }

    [Test]
    public void SetUserFields_DeveCopiarCamposDeAmbasAsLinhas_QuandoLinhasForemInformadas()
    {
        var result = new MarketingDocumentLine();

        var contractLine = new ContractLine
        {
            UserFieldsTemp = new List<UserFieldD>
            {
                new() { FieldName = "U_CONTR" }
            }
        };

        var measurementLine = new MeasurementLine
        {
            UserFieldsTemp = new List<UserFieldD>
            {
                new() { FieldName = "U_MSR" }
            }
        };

        var sut = CriaSut();

        // Line-level overload, taking the document line, then the measurement line, then the
        // contract line.
        sut.SetUserFields(result, measurementLine, contractLine);

        // Moq matches these lists by reference, so each Verify pins the exact UserFieldsTemp
        // instance of one source line.
        _userFieldDServiceMock.Verify(
            s => s.FillDocumentLineByUserFields(result, contractLine.UserFieldsTemp),
            Times.Once);

        _userFieldDServiceMock.Verify(
            s => s.FillDocumentLineByUserFields(result, measurementLine.UserFieldsTemp),
            Times.Once);
    }

    [Test]
    public void SetUserFields_DeveLancarExcecao_QuandoLinhaDaMedicaoNaoForInformada()
    {
        var sut = CriaSut();

        // Throws.TypeOf demands this exact exception type, so a NullReferenceException from
        // touching the null line would fail the test.
        TestDelegate action = () =>
            sut.SetUserFields(new MarketingDocumentLine(), null!, new ContractLine());

        Assert.That(action, Throws.TypeOf<MeasurementLineNotAssignedToApportionmentLineException>());
    }

    /// <summary>
    /// With the setting off, the item is never looked up. With it on, the item's unit group is
    /// GrupoUnidadeManual, so the contract line's unit code is copied but the unit master data is
    /// never queried.
    /// </summary>
    [TestCase(false)]
    [TestCase(true)]
    public void SetMeasureUnit_DeveEvitarConsultaAoCadastroDeUnidade_QuandoParametroEstiverDesativadoOuItemForManual(bool enabled)
    {
        var sut = CriaSut();

        var documentLine = new MarketingDocumentLine();
        var contractLine = new ContractLine
        {
            ItemCode = "ITEM",
            MeasureUnitId = "UN"
        };

        _itemServiceMock
            .Setup(s => s.GetItemToBillDTO("ITEM"))
            .Returns(new ItemToBillDTO { UgpEntry = GrupoUnidadeManual });

        sut.SetMeasureUnit(documentLine, new Setting { UseUnitContratSale = enabled }, contractLine);

        // Only checked when enabled; the disabled case asserts nothing about MeasureUnit.
        if (enabled)
            Assert.That(documentLine.MeasureUnit, Is.EqualTo("UN"));

        _uoMMasterDataServiceMock.Verify(s => s.GetUnitMeasureByUomCode(It.IsAny<string>()), Times.Never);
        _itemServiceMock.Verify(s => s.GetItemToBillDTO("ITEM"), enabled ? Times.Once() : Times.Never());
    }

    [Test]
    public void GetComments_DeveMontarComentarioDePedido_QuandoTipoForOrdem()
    {
        var sut = CriaSut();

        // Casts CotacaoId to the enum to use as the document type and passes zero as the billing
        // id. Only the contract id and either word are required, which leaves the comment's
        // language open.
        var resultado = sut.GetComments((eDocObjectType)CotacaoId, ContratoId, SemCotacaoVinculada);

        Assert.That(resultado, Does.Contain(ContratoId.ToString()));
        Assert.That(resultado, Does.Contain("Contrato").Or.Contain("Contract"));
    }

    [Test]
    public void SetUserFields_DeveLancarExcecao_QuandoMeasurementNaoForInformada()
    {
        var document = new MarketingDocument();
        var contract = new Contract();

        var sut = CriaSut();

        // Document-level overload, taking the document, then the contract, then the measurement,
        // which is null here.
        TestDelegate action = () =>
            sut.SetUserFields(document, contract, null!);

        Assert.That(action, Throws.TypeOf<MeasurementNotAssignedToApportionmentException>());
    }

    [Test]
    public void SetMeasureUnit_DeveDefinirUomEntry_QuandoSettingUsarUnidadeDeVendaEItemNaoForManual()
    {
        var documentLine = new MarketingDocumentLine();

        var setting = new Setting { UseUnitContratSale = true };

        var contractLine = new ContractLine
        {
            ItemCode = "ITEM",
            MeasureUnitId = "UN"
        };

        // An item in a registered unit group leads the service to look up the unit code and take
        // its UomEntry.
        _itemServiceMock
            .Setup(s => s.GetItemToBillDTO("ITEM"))
            .Returns(new ItemToBillDTO
            {
                UgpEntry = GrupoUnidadeCadastro
            });

        _uoMMasterDataServiceMock
            .Setup(s => s.GetUnitMeasureByUomCode("UN"))
            .Returns(new UoMMasterData { UomEntry = UnidadeCadastroId });

        var sut = CriaSut();

        sut.SetMeasureUnit(documentLine, setting, contractLine);

        Assert.That(documentLine.MeasureUnit, Is.EqualTo("UN"));
        // A UoMEntry equal to UnidadeCadastroId shows the value came from GetUnitMeasureByUomCode
        // and not from the contract line.
        Assert.That(documentLine.UoMEntry, Is.EqualTo(UnidadeCadastroId));
    }

    [Test]
    public void SetUserFields_DevePreencherCamposDoContratoEMedicao_QuandoAmbosExistirem()
    {
        var contractFields = new List<UserFieldD>
        {
            new() { FieldName = "U_CONTR" }
        };

        var measurementFields = new List<UserFieldD>
        {
            new() { FieldName = "U_MSR" }
        };

        var document = new MarketingDocument();

        var contract = new Contract
        {
            UserFieldsTemp = contractFields
        };

        var measurement = new Measurement
        {
            UserFieldsTemp = measurementFields
        };

        var sut = CriaSut();

        sut.SetUserFields(document, contract, measurement);

        // Both field lists must be applied to the same document, each exactly once.
        _userFieldDServiceMock.Verify(
            s => s.FillDocumentByUserFields(document, contractFields),
            Times.Once);

        _userFieldDServiceMock.Verify(
            s => s.FillDocumentByUserFields(document, measurementFields),
            Times.Once);
    }
}
