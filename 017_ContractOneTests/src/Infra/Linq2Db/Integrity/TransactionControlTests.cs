using System.Threading;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Infra.Linq2Db.Databases;
using ContractOne.Infra.Linq2Db.Integrity;
using Moq;
using NUnit.Framework;

namespace ContractOne.Tests.Infra.Linq2Db.Integrity;

[TestFixture]
public class TransactionControlTests
{
    private Mock<ISboCompanyFactory> _sboCompanyFactoryMock = null!;
    private Mock<IDataConnectionFactory> _dataConnectionFactoryMock = null!;
    private Mock<IConnectedSapCompany> _connectedSapCompanyMock = null!;

    [SetUp]
    public void Setup()
    {
        _sboCompanyFactoryMock = new Mock<ISboCompanyFactory>();
        _dataConnectionFactoryMock = new Mock<IDataConnectionFactory>();
        _connectedSapCompanyMock = new Mock<IConnectedSapCompany>();

        _connectedSapCompanyMock.SetupGet(c => c.CompanyDb).Returns("TESTE_DB");
    }

    private TransactionControl CriaSut()
    {
        return new TransactionControl(
            _sboCompanyFactoryMock.Object,
            _dataConnectionFactoryMock.Object,
            _connectedSapCompanyMock.Object);
    }

    /// <summary>
    /// A mocked DataConnection built from fake options lets the factory return something without
    /// ever reaching a database.
    /// </summary>
    private static DataConnection CriaDataConnectionFake()
    {
        var options = new LinqToDB.Data.ConnectionOptions(
            ConfigurationString: null,
            ConnectionString: "Server=fake;Database=fake;User Id=fake;Password=fake;",
            DataProvider: null!,
            ProviderName: "SqlServer.2008");

        var dataOptions = new LinqToDB.DataOptions(options);
        var dbStringMock = new Mock<IDbConnectionString>();

        var dataConnection = new Mock<DataConnection>(dataOptions, dbStringMock.Object);

        return dataConnection.Object;
    }

    [Test]
    public void StartTrans_DeveAbrirConexaoApenasUmaVez_QuandoChamadoDeFormaAninhada()
    {
        _dataConnectionFactoryMock
            .Setup(f => f.NewConnection(It.IsAny<string>()))
            .Returns(() => CriaDataConnectionFake());

        var sut = CriaSut();

        // Three nested starts share one connection; only the outermost opens it.
        sut.StartTrans();
        sut.StartTrans();
        sut.StartTrans();

        _dataConnectionFactoryMock.Verify(f => f.NewConnection(It.IsAny<string>()), Times.Once);
    }

    [Test]
    public void Dispose_NaoDeveFinalizarTransacao_QuandoAindaHouverReferenciasPendentes()
    {
        _dataConnectionFactoryMock
            .Setup(f => f.NewConnection(It.IsAny<string>()))
            .Returns(() => CriaDataConnectionFake());

        var sut = CriaSut();

        sut.StartTrans(); // referência A
        sut.StartTrans(); // referência B
        sut.StartTrans(); // referência C

        // Duas referências liberadas — ainda falta uma; a conexão não deve ser recriada depois disso.
        sut.Dispose();
        sut.Dispose();

        sut.StartTrans(); // ainda existe uma referência pendente, então reusa a conexão

        _dataConnectionFactoryMock.Verify(f => f.NewConnection(It.IsAny<string>()), Times.Once);
    }

    [Test]
    public void Dispose_DeveFinalizarTransacao_QuandoUltimaReferenciaForLiberada()
    {
        _dataConnectionFactoryMock
            .Setup(f => f.NewConnection(It.IsAny<string>()))
            .Returns(() => CriaDataConnectionFake());

        var sut = CriaSut();

        sut.StartTrans(); // referência A
        sut.StartTrans(); // referência B

        sut.Dispose(); // libera B — A ainda vivo, conexão preservada
        // The count reaches zero here, so the next StartTrans has to ask the factory again, giving
        // two calls in total.
        sut.Dispose(); // libera A — agora fecha a conexão de verdade

        sut.StartTrans(); // precisa abrir uma conexão nova

        _dataConnectionFactoryMock.Verify(f => f.NewConnection(It.IsAny<string>()), Times.Exactly(2));
    }

    [Test]
    public void Company_DeveReaproveitarConexaoCacheada_QuandoChamadoMultiplasVezesParaAMesmaEmpresa()
    {
        var companyMock = new Mock<SAPbobsCOM.ICompany>();

        companyMock.SetupGet(c => c.Connected).Returns(true);
        // Both flags true is what lets the cached company be reused; the factory is hit only on
        // the first call.
        companyMock.SetupGet(c => c.InTransaction).Returns(true);

        _sboCompanyFactoryMock
            .Setup(f => f.StartTrans(It.IsAny<IConnectedSapCompany?>(), It.IsAny<IConnectedUser>()))
            .Returns(companyMock.Object);

        var sut = CriaSut();

        sut.Company<SAPbobsCOM.ICompany>(null, null);
        sut.Company<SAPbobsCOM.ICompany>(null, null);
        var result = sut.Company<SAPbobsCOM.ICompany>(null, null);

        Assert.That(result, Is.SameAs(companyMock.Object));

        // Três chamadas, mas a fábrica só é acionada na primeira — nas demais
        // a empresa conectada e em transação é reutilizada.
        _sboCompanyFactoryMock.Verify(
            f => f.StartTrans(It.IsAny<IConnectedSapCompany?>(), It.IsAny<IConnectedUser>()),
            Times.Once);
    }

    /// <summary>
    /// Cada thread deve receber sua própria instância de TransactionControl
    /// através do PerThreadSingleton e, portanto, abrir sua própria conexão.
    /// </summary>
    [Test]
    public void NewConnection_DeveSerChamadoUmaVezPorThread_QuandoTransactionControlForCompartilhadoViaPerThreadSingleton()
    {
        _dataConnectionFactoryMock
            .Setup(f => f.NewConnection(It.IsAny<string>()))
            .Returns(() => CriaDataConnectionFake());

        var perThreadTransactionControl = new ContractOne.DependencyInjection.PerThreadSingleton<ContractOne.Domain.Integrity.ITransactionControl>(_ => CriaSut());

        // Each thread gets its own instance from the per-thread holder, so the same code path
        // opens a separate connection per thread.
        var fioA = new Thread(() => perThreadTransactionControl.GetValue(null!).StartTrans());
        var fioB = new Thread(() => perThreadTransactionControl.GetValue(null!).StartTrans());

        // Running the threads one after the other keeps the count deterministic while still giving
        // each its own instance.
        fioA.Start();
        fioA.Join();

        fioB.Start();
        fioB.Join();

        // Cada thread recebeu sua própria instância de TransactionControl — cada uma abriu sua própria conexão.
        _dataConnectionFactoryMock.Verify(f => f.NewConnection(It.IsAny<string>()), Times.Exactly(2));
    }
}
