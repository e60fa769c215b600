/*
 * Tests for ReturnBillingService.CreateReturnBilling, which turns selected billings into credit
 * notes through the SAP Business One DI API wrapper. CriaSut passes a Moq mock for each
 * collaborator to the constructor. Helpers choose which Billing each id resolves to and which
 * source and destination documents the DI wrapper returns. The tests then verify interactions:
 * cancellation for refund, one credit note created and added per billing, progress callbacks, line
 * additions on the new document, and the ReturnBilling record handed to the repository.
 */
using ContractOne.Common.Helpers;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.ReturnBillings;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.SboDiApi;
using Moq;
using SAPbobsCOM;

namespace ContractOne.Tests.Domain.Billings.ReturnBillings;

[TestFixture]
public class ReturnBillingServiceTests
{
    private Mock<ISboDiService> _sboDiServiceMock;
    private Mock<IBillingService> _billingServiceMock;
    private Mock<IReturnBillingRepository> _returnBillingRepositoryMock;
    private Mock<IPercentageCalculator> _percentageCalculatorMock;
    private Mock<IReturnBillingLegacyOperations> _legacyOperationsMock;
    private Mock<ITransactionControl> _transactionControlMock;
    private Mock<IConnectedSapCompany> _connectedSapCompanyMock;
    private Mock<IConnectedUser> _connectedUserMock;
    private Mock<ICompany> _companyMock;

    /// <summary>
    /// Builds the service from the mocks' objects in constructor order, so setups a test places on
    /// any mock apply to the service it exercises.
    /// </summary>
    private ReturnBillingService CriaSut() => new(
        _sboDiServiceMock.Object,
        _billingServiceMock.Object,
        _returnBillingRepositoryMock.Object,
        _percentageCalculatorMock.Object,
        _legacyOperationsMock.Object,
        _transactionControlMock.Object,
        _connectedSapCompanyMock.Object,
        _connectedUserMock.Object);

    /// <summary>
    /// Only Count is set up; Add stays unconfigured so tests can verify how many times it was
    /// called.
    /// </summary>
    private static Mock<Document_Lines> CriaLinhas(int quantidade)
    {
        var linhas = new Mock<Document_Lines>();
        linhas.SetupGet(l => l.Count).Returns(quantidade);
        return linhas;
    }

    private static IDocuments CriaDocumento(Mock<Document_Lines> linhas)
    {
        var documento = new Mock<IDocuments>();
        documento.SetupGet(d => d.Lines).Returns(linhas.Object);
        return documento.Object;
    }

    private static IDocuments CriaDocumentoSemLinhas() => CriaDocumento(CriaLinhas(0));

    /// <summary>
    /// Any GetByKey call returns the source document and any CreateDocument call returns the
    /// destination, whatever the company, object type or key. The service therefore reads lines
    /// from one document and writes them into the other.
    /// </summary>
    private void ConfiguraDocumentos(IDocuments origem, IDocuments destino)
    {
        _sboDiServiceMock
            .Setup(s => s.GetByKey(It.IsAny<ICompany>(), It.IsAny<BoObjectTypes>(), It.IsAny<int>(), It.IsAny<string>()))
            .Returns(origem);
        _sboDiServiceMock
            .Setup(s => s.CreateDocument(It.IsAny<ICompany>(), It.IsAny<BoObjectTypes>()))
            .Returns(destino);
    }

    /// <summary>
    /// Sets up Get for each billing id, because the service is expected to look up every selected
    /// id through IBillingService.
    /// </summary>
    private void ConfiguraFaturamentos(params Billing[] billings)
    {
        foreach (var billing in billings)
            _billingServiceMock.Setup(s => s.Get(billing.Id)).Returns(billing);
    }

    /// <summary>
    /// The defaults give a fully populated billing, so tests that need only one record can call
    /// this without arguments.
    /// </summary>
    private static Billing CriaFaturamento(int id = 1, int contractId = 10, int docEntry = 100,
        decimal docTotal = 250m, string userName = "usuario.teste") =>
        new()
        {
            Id = id,
            ContractId = contractId,
            DocEntry = docEntry,
            DocTotal = docTotal,
            UserName = userName
        };

    #region CreateReturnBilling

    [Test]
    public void CreateReturnBilling_DeveCancelarACobrancaParaDevolucao_QuandoFaturamentoForValido()
    {
        // Arrange
        var billing = CriaFaturamento(5, 10, 100, 250m, "usuario.teste");
        ConfiguraFaturamentos(billing);

        var sut = CriaSut();

        // Act
        sut.CreateReturnBilling(new[] { billing.Id }, null);

        // Assert
        _legacyOperationsMock.Verify(o => o.CancelForRefund(billing.Id), Times.Once);
    }

    [Test]
    public void CreateReturnBilling_DeveAdicionarUmaNotaDeCreditoPorFaturamento_QuandoHouverMaisDeUmSelecionado()
    {
        // Arrange
        var primeirofaturamento = CriaFaturamento(1, 10, 100, 250m, "usuario.teste");
        var segundofaturamento = CriaFaturamento(2, 10, 100, 250m, "usuario.teste");
        ConfiguraFaturamentos(primeirofaturamento, segundofaturamento);

        var sut = CriaSut();

        // Act
        sut.CreateReturnBilling(new[] { primeirofaturamento.Id, segundofaturamento.Id }, null);

        // Assert
        _sboDiServiceMock.Verify(
            s => s.CreateDocument(It.IsAny<ICompany>(), BoObjectTypes.oCreditNotes),
            Times.Exactly(2));
        _sboDiServiceMock.Verify(
            s => s.AddDocument(It.IsAny<ICompany>(), It.IsAny<IDocuments>(), It.IsAny<string>()),
            Times.Exactly(2));
    }

    [Test]
    public void CreateReturnBilling_DeveReportarProgressoPorDocumentoProcessado_QuandoHouverCallback()
    {
        // Arrange
        var primeirofaturamento = CriaFaturamento(1, 10, 100, 250m, "usuario.teste");
        var segundofaturamento = CriaFaturamento(2, 10, 100, 250m, "usuario.teste");
        ConfiguraFaturamentos(primeirofaturamento, segundofaturamento);

        _percentageCalculatorMock
            .Setup(p => p.CalcPercentageProcess(It.IsAny<int>(), It.IsAny<int>()))
            .Returns<int, int>((index, total) => index * 100 / total);

        var progressos = new List<int>();
        var sut = CriaSut();

        // Act
        sut.CreateReturnBilling(
            new[] { primeirofaturamento.Id, segundofaturamento.Id },
            progressos.Add);

        // Assert
        Assert.That(progressos, Is.EqualTo(new[] { 50, 100 }));
    }

    [Test]
    public void CreateReturnBilling_DeveAdicionarLinhaApenasAPartirDaSegunda_QuandoNotaTiverMaisDeUmaLinha()
    {
        // Arrange
        var billing = CriaFaturamento();
        ConfiguraFaturamentos(billing);

        var linhas = CriaLinhas(0);
        // The source has 3 lines and the destination counts 0, and two Add calls are expected. The
        // new document's first line is filled in place, and Add is called only for each line after
        // it.
        ConfiguraDocumentos(CriaDocumento(CriaLinhas(3)), CriaDocumento(linhas));

        var sut = CriaSut();

        // Act
        sut.CreateReturnBilling(new[] { billing.Id }, null);

        // Assert
        linhas.Verify(l => l.Add(), Times.Exactly(2));
    }

    [Test]
    public void CreateReturnBilling_NaoDeveAdicionarLinha_QuandoNotaTiverApenasUmaLinha()
    {
        // Arrange
        var billing = CriaFaturamento();
        ConfiguraFaturamentos(billing);

        var linhas = CriaLinhas(0);
        // With a single source line the first, already present line is enough, so Add must not be
        // called at all.
        ConfiguraDocumentos(CriaDocumento(CriaLinhas(1)), CriaDocumento(linhas));

        var sut = CriaSut();

        // Act
        sut.CreateReturnBilling(new[] { billing.Id }, null);

        // Assert
        linhas.Verify(l => l.Add(), Times.Never);
    }

    [Test]
    public void CreateReturnBilling_DeveGravarReferenciasDoFaturamento_QuandoARegistrarDevolucao()
    {
        // Arrange
        ReturnBilling? gravado = null;

        var billing = CriaFaturamento(5, 10, 100, 750m, "usuario.teste");
        ConfiguraFaturamentos(billing);

        _returnBillingRepositoryMock
            .Setup(r => r.Add(It.IsAny<ReturnBilling>()))
            .Callback<ReturnBilling>(r => gravado = r);

        var sut = CriaSut();

        // Act
        sut.CreateReturnBilling(new[] { billing.Id }, null);

        // Assert
        Assert.That(gravado, Is.Not.Null);
        // Multiple reports every field that does not match at once, instead of stopping at the
        // first failed assertion.
        Assert.Multiple(() =>
        {
            Assert.That(gravado!.BillingId, Is.EqualTo(billing.Id));
            Assert.That(gravado.ContractId, Is.EqualTo(billing.ContractId));
            Assert.That(gravado.DocEntry, Is.EqualTo(billing.DocEntry));
            Assert.That(gravado.DocTotal, Is.EqualTo(billing.DocTotal));
            Assert.That(gravado.UserName, Is.EqualTo(billing.UserName));
            Assert.That(gravado.Id, Is.EqualTo(0), "o Id é atribuído na persistência, não na criação");
        });
    }

    #endregion
}
