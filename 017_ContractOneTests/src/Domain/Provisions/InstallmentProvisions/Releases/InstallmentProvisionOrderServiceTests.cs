/*
 * Checks how InstallmentProvisionOrderService turns a release context, a measurement and a branch
 * number into a purchase-order document. Each test builds a context with CriaContexto, a
 * measurement with CriaMedicao and its lines with CriaLinha, calls CreatePurchaseOrder, and
 * asserts on the header, the dates or the first line. The three service dependencies are mocks
 * rebuilt before every test. Only the contract line lookup is given behavior, and the two
 * user-field calls are verified in the header test. Header values come partly from the contract
 * and partly from the measurement, and the dates depend on the release params and the Setting
 * flag.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common.Localizations;
using ContractOne.Common.Sbo;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Provisions.InstallmentProvisions;
using ContractOne.Domain.Provisions.InstallmentProvisions.Releases;
using ContractOne.Domain.Settings;
using ContractOne.Domain.UserFieldsDoc;
using DocumentSboTypeEnum = ContractOne.Domain.Sbo.DocumentSboTypeEnum;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.Provisions.InstallmentProvisions.Releases;

[TestFixture]
public class InstallmentProvisionOrderServiceTests
{
    /// <summary>
    /// Used both as the branch passed to CreatePurchaseOrder and as the measurement's
    /// SequenceNumber, so both values are 3.
    /// </summary>
    private const int Filial = 3;
    private const int MedicaoId = 500;
    private const int ContratoId = 8;
    /// <summary>
    /// A fixed server date makes the DocDate and TaxDate assertions deterministic when no other
    /// date source applies.
    /// </summary>
    private static readonly DateTime DataServidor = new(2026, 2, 20, 9, 0, 0);

    private Mock<IContractService> _contractServiceMock;
    private Mock<IUserFieldDService> _userFieldDServiceMock;
    private Mock<IContractLineService> _contractLineServiceMock;
    private InstallmentProvisionOrderService _sut;

    [SetUp]
    public void Setup()
    {
        _contractServiceMock = new Mock<IContractService>();
        _userFieldDServiceMock = new Mock<IUserFieldDService>();
        _contractLineServiceMock = new Mock<IContractLineService>();

        // Returns a ContractLine carrying whatever id was requested, so line building finds a
        // contract line for any ContractLineId (here 21).
        _contractLineServiceMock.Setup(s => s.Get(It.IsAny<int>()))
            .Returns<int>(id => new ContractLine { Id = id });

        _sut = new InstallmentProvisionOrderService(
            _contractServiceMock.Object,
            _userFieldDServiceMock.Object,
            _contractLineServiceMock.Object);
    }

    private static Contract CriaContrato() => new Contract
    {
        Id = ContratoId,
        SlpCode = 4,
        ProjectId = "PRJ",
        PayToCode = "COBRANCA",
        ShipToCode = "ENTREGA",
        PaymentMethod = "BOLETO",
        GroupNum = 6
    };

    /// <summary>
    /// The two provisions are billed on Feb 12 and Feb 5. The earliest of them, Feb 5, is the date
    /// the billing-date test expects.
    /// </summary>
    private static InstallmentProvisionReleaseContext CriaContexto(
        Contract contrato = null,
        Setting setting = null,
        InstallmentProvisionReleaseParams parametros = null) =>
        new InstallmentProvisionReleaseContext
        {
            Contract = contrato ?? CriaContrato(),
            Setting = setting ?? new Setting(),
            ServerDate = DataServidor,
            ReleaseParams = parametros ?? new InstallmentProvisionReleaseParams(),
            Provisions = new List<InstallmentProvisionDto>
            {
                new InstallmentProvisionDto { Id = 1, DateBilling = new DateTime(2026, 2, 12) },
                new InstallmentProvisionDto { Id = 2, DateBilling = new DateTime(2026, 2, 5) }
            }
        };

    private static Measurement CriaMedicao(params MeasurementLine[] linhas)
    {
        var medicao = new Measurement
        {
            Id = MedicaoId,
            ContractId = ContratoId,
            SequenceNumber = Filial,
            CardCode = "F0001",
            CardName = "Fornecedor",
            DueDate = new DateTime(2026, 2, 10),
            Currency = "USD",
            PaymentMethod = "PIX",
            GroupNum = 9,
            InstallmetId = 1,
            TX_CodCei = "CEI",
            Account = "2.1.1",
            Comments = "Medição gerada automaticamente para provisão"
        };

        medicao.Lines.AddRange(linhas);
        return medicao;
    }

    /// <summary>
    /// Lines default to ByValue measurement, where TaxCalcBase becomes the unit price; the quantity
    /// test switches this.
    /// </summary>
    private static MeasurementLine CriaLinha(
        decimal baseCalculo,
        decimal desconto = 0,
        bool usaDescontoNaLinha = false) =>
        new MeasurementLine
        {
            Id = 70,
            ContractLineId = 21,
            ItemCode = "SRV01",
            ItemName = "Serviço",
            PrjCode = "PRJL",
            WhsCode = "01",
            UsageId = 15,
            OcrCode = "CC1",
            OcrCode2 = "CC2",
            OcrCode3 = "CC3",
            OcrCode4 = "CC4",
            OcrCode5 = "CC5",
            ContractLineItemDesc = "Descrição do item",
            TaxCalcBase = baseCalculo,
            Discount = desconto,
            UseDiscountLine = usaDescontoNaLinha,
            MeasurementByEnum = MeasurementByEnum.ByValue
        };

    [Test]
    public void CreatePurchaseOrder_DeveMontarCabecalhoComOsCamposDoLegado_QuandoCriarPedido()
    {
        // Arrange
        var contexto = CriaContexto();
        var medicao = CriaMedicao(CriaLinha(100));

        // Act
        var result = _sut.CreatePurchaseOrder(contexto, medicao, Filial);

        // Assert
        Assert.That(result.BoObjectTypesEnum, Is.EqualTo(eDocObjectType.oPurchaseOrders));
        Assert.That(result.BoDocumentTypesEnum, Is.EqualTo(eDocType.eItem));
        Assert.That(result.CardCode, Is.EqualTo("F0001"));
        Assert.That(result.CardName, Is.EqualTo("Fornecedor"));
        Assert.That(result.DocDueDate, Is.EqualTo(new DateTime(2026, 2, 10)));
        // The expected text is the localized template filled with 3, 8 and the measurement
        // comments, so it is compared through the same i18n call.
        Assert.That(result.Comments, Is.EqualTo("Baseado na Medição [{0}] do Contrato [{1}]. {2}".i18n(Filial, ContratoId, "Medição gerada automaticamente para provisão")));
        Assert.That(result.BPL_IDAssignedToInvoice, Is.EqualTo(Filial));
        // SalesPersonCode, Project, PayToCode and ShipToCode are expected from the contract (4,
        // PRJ, COBRANCA, ENTREGA), not from the measurement.
        Assert.That(result.SalesPersonCode, Is.EqualTo(4));
        Assert.That(result.DocCurrency, Is.EqualTo("USD"));
        Assert.That(result.Project, Is.EqualTo("PRJ"));
        Assert.That(result.PayToCode, Is.EqualTo("COBRANCA"));
        Assert.That(result.ShipToCode, Is.EqualTo("ENTREGA"));
        // PaymentMethod and PaymentGroupCode are expected from the measurement (PIX, 9) rather
        // than the contract's BOLETO and 6.
        Assert.That(result.PaymentMethod, Is.EqualTo("PIX"));
        Assert.That(result.PaymentGroupCode, Is.EqualTo(9));
        Assert.That(result.U_MeasureId, Is.EqualTo(MedicaoId));
        Assert.That(result.U_ContractId, Is.EqualTo(ContratoId));
        Assert.That(result.U_InstallmentId, Is.EqualTo(1));
        Assert.That(result.U_TX_CodCei, Is.EqualTo("CEI"));
        // Both the document type field and the integration type are expected to be PreProvision,
        // with the measurement id 500 as integration key.
        Assert.That(result.U_DocumentSboType, Is.EqualTo((int)DocumentSboTypeEnum.PreProvision));
        Assert.That(result.U_C1_IntegrationKey, Is.EqualTo(MedicaoId));
        Assert.That(result.U_C1_IntegrationType, Is.EqualTo((int)DocumentSboTypeEnum.PreProvision));
        // With default params and settings, both DocDate and TaxDate fall back to the server date.
        Assert.That(result.DocDate, Is.EqualTo(DataServidor));
        Assert.That(result.TaxDate, Is.EqualTo(DataServidor));

        // The contract's temporary user fields must be filled once with Yes, and then copied onto
        // the resulting document from contract.UserFieldsTemp.
        _contractServiceMock.Verify(
            s => s.FillUserFieldsTempInContract(contexto.Contract, eYesNo.Yes),
            Times.Once);
        _userFieldDServiceMock.Verify(
            s => s.FillDocumentByUserFields(result, contexto.Contract.UserFieldsTemp),
            Times.Once);
    }

    [Test]
    public void CreatePurchaseOrder_NaoDeveInformarFormaECondicaoDePagamento_QuandoContratoNaoTiverEssesDados()
    {
        // Arrange
        var contrato = CriaContrato();
        // The measurement still carries PIX and 9, yet the result is expected empty and zero. The
        // measurement's payment data is only applied when the contract has its own.
        contrato.PaymentMethod = string.Empty;
        contrato.GroupNum = 0;
        var contexto = CriaContexto(contrato);
        var medicao = CriaMedicao(CriaLinha(100));

        // Act
        var result = _sut.CreatePurchaseOrder(contexto, medicao, Filial);

        // Assert
        Assert.That(result.PaymentMethod, Is.Null.Or.Empty);
        Assert.That(result.PaymentGroupCode, Is.Zero);
    }

    [Test]
    public void CreatePurchaseOrder_DeveUsarDatasDaGridDeProvisao_QuandoDefinirDatasEstiverMarcado()
    {
        // Arrange
        var parametros = new InstallmentProvisionReleaseParams
        {
            UseDatesFromProvision = true,
            ProvisionDocDate = new DateTime(2026, 2, 1),
            ProvisionTaxDate = new DateTime(2026, 2, 2)
        };
        // Passing null for contract and setting keeps the default contract and an empty Setting,
        // so only the params change.
        var contexto = CriaContexto(null, null, parametros);
        var medicao = CriaMedicao(CriaLinha(100));

        // Act
        var result = _sut.CreatePurchaseOrder(contexto, medicao, Filial);

        // Assert
        Assert.That(result.DocDate, Is.EqualTo(new DateTime(2026, 2, 1)));
        Assert.That(result.TaxDate, Is.EqualTo(new DateTime(2026, 2, 2)));
    }

    [Test]
    public void CreatePurchaseOrder_DeveUsarMenorDataDeFaturamento_QuandoParametroDeDataDeFaturamentoEstiverHabilitado()
    {
        // Arrange
        var setting = new Setting { ConsiderBillingDateOnBillingSupplier = true };
        var parametros = new InstallmentProvisionReleaseParams
        {
            UseDatesFromProvision = true,
            ProvisionDocDate = new DateTime(2026, 2, 1),
            ProvisionTaxDate = new DateTime(2026, 2, 2)
        };
        var contexto = CriaContexto(null, setting, parametros);
        var medicao = CriaMedicao(CriaLinha(100));

        // Act
        var result = _sut.CreatePurchaseOrder(contexto, medicao, Filial);

        // Assert
        Assert.That(result.DocDate, Is.EqualTo(new DateTime(2026, 2, 5)));
        Assert.That(result.TaxDate, Is.EqualTo(new DateTime(2026, 2, 5)));
    }

    [Test]
    public void CreatePurchaseOrder_DeveTruncarObservacoes_QuandoTextoPassarDe200Caracteres()
    {
        // Arrange
        var medicao = CriaMedicao(CriaLinha(100));
        // 250 characters of comments plus the prefix exceed the limit, and the result is expected
        // cut to exactly 199 characters.
        medicao.Comments = new string('x', 250);

        // Act
        var result = _sut.CreatePurchaseOrder(CriaContexto(), medicao, Filial);

        // Assert
        Assert.That(result.Comments, Has.Length.EqualTo(199));
    }

    /// <summary>
    /// When UseDiscountLine is true, the discount of 10 is not subtracted, so the unit price stays
    /// at the full 100.
    /// </summary>
    [Test]
    public void CreatePurchaseOrder_DeveDesconsiderarDesconto_QuandoLinhaUsarDescontoNaLinha()
    {
        // Arrange
        var medicao = CriaMedicao(CriaLinha(100, desconto: 10, usaDescontoNaLinha: true));

        // Act
        var result = _sut.CreatePurchaseOrder(CriaContexto(), medicao, Filial);

        // Assert
        Assert.That(result.Lines[0].UnitPrice, Is.EqualTo(100m));
    }

    [Test]
    public void CreatePurchaseOrder_DeveDividirTotalPelaQuantidade_QuandoMedicaoForPorQuantidade()
    {
        // Arrange
        var linha = CriaLinha(100);
        // For ByQuantity, the total of 100 is divided by MeasurementQuantityTotal 4, giving
        // quantity 4 and unit price 25.
        linha.MeasurementByEnum = MeasurementByEnum.ByQuantity;
        linha.MeasurementQuantityTotal = 4;
        var medicao = CriaMedicao(linha);

        // Act
        var result = _sut.CreatePurchaseOrder(CriaContexto(), medicao, Filial);

        // Assert
        Assert.That(result.Lines[0].Quantity, Is.EqualTo(4m));
        Assert.That(result.Lines[0].UnitPrice, Is.EqualTo(25m));
    }
}
